using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace wfintegrationFramework.Helper
{
    /// <summary>
    /// Number and text conversions for the radio's bytes, and the .dat file's contents.
    /// </summary>
    public static class ConvertHelp
    {
        /// <summary>
        /// Two upper-case hex digits, so 158 gives "9E".
        /// </summary>
        public static string decToHex(int value)
        {
            return value.ToString("X2");
        }

        /// <summary>
        /// The number that a hex text stands for, so "9e" gives 158.
        /// </summary>
        public static int hexToDec(string hex)
        {
            return Convert.ToInt32(hex, 16);
        }

        /// <summary>
        /// The mask of the n low bits: 1 gives 1, 2 gives 3.
        /// </summary>
        public static int bitcount(int n)
        {
            return (1 << n) - 1;
        }

        /// <summary>
        /// The column names on the first line, then one line a row, cells split by tabs. The
        /// text holds no '~', which splits the .dat file.
        /// </summary>
        public static string DataTableToString(DataTable dt)
        {
            List<string> lines = new List<string>();
            lines.Add(string.Join("\t", dt.Columns.Cast<DataColumn>().Select(col => col.ColumnName)));
            foreach (DataRow row in dt.Rows)
            {
                lines.Add(string.Join("\t", row.ItemArray));
            }
            return string.Join("\n", lines);
        }

        public static DataTable StringToDataTable(string str)
        {
            DataTable dt = new DataTable();
            string[] lines = str.Split('\n');
            foreach (string name in lines[0].Split('\t'))
            {
                dt.Columns.Add(name);
            }
            for (int i = 1; i < lines.Length; i++)
            {
                dt.Rows.Add(lines[i].Split('\t'));
            }
            return dt;
        }

        /// <summary>
        /// Writes the text serialized to the .dat file; false when it can't be written.
        /// </summary>
        public static bool WriteDat(string path, string str)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Create))
                {
                    new BinaryFormatter().Serialize(fs, str);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The text that WriteDat wrote, or "" for a file that holds none.
        /// </summary>
        public static string Deserialize(string path)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    return new BinaryFormatter().Deserialize(fs) as string ?? "";
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
