// Stand-in for DGVPrinter, the third-party DataGridView printing class, which no package
// registry here serves. It holds only what MainForm.PrintData calls, and prints for real: the
// title, the column headers and each row's cell text, over as many pages as the rows need,
// shown in a print preview.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

public class DGVPrinter
{
    public string Title { get; set; }
    public bool PageNumbers { get; set; }
    public bool PageNumberInHeader { get; set; }
    public bool PorportionalColumns { get; set; }
    public StringAlignment HeaderCellAlignment { get; set; }

    public void PrintPreviewDataGridView(DataGridView dgv)
    {
        using (PrintDocument document = new PrintDocument())
        using (PrintPreviewDialog preview = new PrintPreviewDialog())
        {
            int nextRow = 0;
            int page = 0;
            document.DocumentName = Title;
            document.BeginPrint += (s, e) => { nextRow = 0; page = 0; };
            document.PrintPage += (s, e) => nextRow = PrintPage(dgv, e, nextRow, ++page);
            preview.Document = document;
            preview.ShowDialog();
        }
    }

    /// <summary>
    /// Prints the rows from row on that fit the page, and returns the first row left over.
    /// </summary>
    private int PrintPage(DataGridView dgv, PrintPageEventArgs e, int row, int page)
    {
        Graphics g = e.Graphics;
        Rectangle area = e.MarginBounds;
        Font font = dgv.DefaultCellStyle.Font ?? dgv.Font;
        float lineHeight = font.GetHeight(g) + 6;
        float top = area.Top;
        float bottom = area.Bottom;
        string pageText = "Page " + page;
        StringFormat right = new StringFormat { Alignment = StringAlignment.Far };

        using (Font titleFont = new Font(font.FontFamily, font.Size * 1.5f, FontStyle.Bold))
        {
            // This stub draws the title at the left margin in a bold font 1.5 times the grid font,
            // where DGVPrinter centres it by default and takes its font from TitleFont.
            g.DrawString(Title, titleFont, Brushes.Black, area.Left, top);
            if (PageNumbers && PageNumberInHeader)
            {
                g.DrawString(pageText, font, Brushes.Black, area.Right, top, right);
            }
            top += titleFont.GetHeight(g) + 6;
        }
        if (PageNumbers && !PageNumberInHeader)
        {
            bottom -= lineHeight;
            g.DrawString(pageText, font, Brushes.Black, area.Right, bottom, right);
        }

        List<DataGridViewColumn> columns = dgv.Columns.Cast<DataGridViewColumn>()
            .Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
        float scale = 1;
        if (PorportionalColumns)
        {
            scale = (float)area.Width / columns.Sum(c => c.Width);
        }

        StringFormat headerFormat = new StringFormat { Alignment = HeaderCellAlignment, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
        StringFormat cellFormat = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
        PrintLine(g, columns, c => c.HeaderText, area.Left, top, lineHeight, scale, font, headerFormat, Brushes.LightGray);
        top += lineHeight;

        while (row < dgv.Rows.Count && top + lineHeight <= bottom)
        {
            DataGridViewRow gridRow = dgv.Rows[row];
            if (!gridRow.IsNewRow)
            {
                // Cells print their raw Value as text in one font, with no cell colours, styles or
                // formats, unlike DGVPrinter, which draws each cell with its own inherited style.
                PrintLine(g, columns, c => Convert.ToString(gridRow.Cells[c.Index].Value), area.Left, top, lineHeight, scale, font, cellFormat, null);
                top += lineHeight;
            }
            row++;
        }
        e.HasMorePages = row < dgv.Rows.Count;
        return row;
    }

    private static void PrintLine(Graphics g, List<DataGridViewColumn> columns, Func<DataGridViewColumn, string> text, float left, float top, float height, float scale, Font font, StringFormat format, Brush back)
    {
        foreach (DataGridViewColumn column in columns)
        {
            RectangleF cell = new RectangleF(left, top, column.Width * scale, height);
            if (back != null)
            {
                g.FillRectangle(back, cell);
            }
            g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
            g.DrawString(text(column), font, Brushes.Black, cell, format);
            left += cell.Width;
        }
    }
}
