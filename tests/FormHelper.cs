using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using wfintegrationFramework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace wfintegrationFramework.Tests
{
    /// <summary>
    /// Opens MainForm as Program does and reaches its private members by name.
    /// </summary>
    public class FormHelper : IDisposable
    {
        public readonly MainForm Form = new MainForm();

        public FormHelper()
        {
            Form.Show();
            Application.DoEvents();
        }

        public object Call(string method, params object[] args)
        {
            return typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, args);
        }

        public void Click(string handler)
        {
            Call(handler, Form, EventArgs.Empty);
        }

        public T Get<T>(string field)
        {
            return (T)typeof(MainForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            typeof(MainForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Form, value);
        }

        public DataTable Table { get { return Get<DataTable>("chdt"); } }
        public DataGridView Grid { get { return Get<DataGridView>("dgvChannel"); } }

        public ComboBox Setting(string name)
        {
            return (ComboBox)Get<GroupBox>("gbRadio").Controls[name];
        }

        /// <summary>
        /// Runs action and closes the dialogs it opens (message boxes, the print preview), giving
        /// back the open forms that were found.
        /// </summary>
        public List<Form> CloseDialogs(Action action)
        {
            var found = new List<Form>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
                {
                    found.Add(dialog);
                    dialog.Close();
                }
            };
            timer.Start();
            action();
            timer.Stop();
            return found;
        }

        /// <summary>
        /// The texts of the message boxes among forms (Mono's message box keeps its text in a
        /// field).
        /// </summary>
        public static List<string> Messages(List<Form> forms)
        {
            return forms.SelectMany(f => f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(field => field.FieldType == typeof(string)).Select(field => (string)field.GetValue(f))).ToList();
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
