using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NORRONEX.Solvitra;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HMT.Tests
{
    /// <summary>
    /// Drives the forms as a user does: typing into boxes, leaving them, clicking, answering dialogs.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        public static void Call(object target, string method, params object[] args)
        {
            try
            {
                target.GetType().GetMethod(method, Any).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child)) yield return grandChild;
            }
        }

        public static T Find<T>(Control root, Func<T, bool> which) where T : Control
        {
            return All(root).OfType<T>().First(which);
        }

        public static void Click(Control root, string text)
        {
            Find<Button>(root, b => b.Text == text).PerformClick();
        }

        /// <summary>
        /// clicks a button by its name, also one on a tab page that is not shown
        /// </summary>
        public static void Press(Control root, string name)
        {
            Call(Find<Button>(root, b => b.Name == name), "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// types text into a box and leaves it, as the focus moving on does
        /// </summary>
        public static void Type(TextBox box, string text)
        {
            box.Clear();
            box.AppendText(text);
            Leave(box);
        }

        public static void Leave(Control control)
        {
            Call(control, "OnLeave", EventArgs.Empty);
        }

        /// <summary>
        /// Runs open, which shows modal dialogs; each step is done on the next dialog that opens.
        /// </summary>
        public static void Modal(Action open, params Action<Form>[] steps)
        {
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            int next = 0;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!seen.Contains(form) && form.Visible && next < steps.Length)
                    {
                        seen.Add(form);
                        steps[next++](form);
                    }
                }
            };
            timer.Start();
            try
            {
                open();
            }
            finally
            {
                timer.Dispose();
            }
            Assert.Equal(steps.Length, next);
        }

        /// <summary>
        /// the answer OK to a question
        /// </summary>
        public static void Ok(Form messageBox)
        {
            Click(messageBox, "OK");
        }
    }

    /// <summary>
    /// A model as the dialogs leave it: rows of points, domains and edges.
    /// </summary>
    static class Model
    {
        public static Data Points(params double[][] rows)
        {
            Data points = new Data((int)Constants.EPointVector.Count);
            foreach (double[] row in rows) points.Add(Row(row), Color.Empty);
            return points;
        }

        /// <summary>
        /// the corners of a 1 x 1 square, with their initial and boundary condition
        /// </summary>
        public static Data Square(int initCond, int boundCond12)
        {
            return Points(new double[] { 0, 0, initCond, boundCond12 }, new double[] { 1, 0, initCond, boundCond12 },
                new double[] { 1, 1, initCond, -1 }, new double[] { 0, 1, initCond, -1 });
        }

        public static Data Domains(params double[][] rows)
        {
            Data domains = new Data((int)Constants.EAreaVector.Count);
            foreach (double[] row in rows) domains.Add(Row(row), Color.Yellow);
            return domains;
        }

        public static Data Edges(params double[][] rows)
        {
            Data edges = new Data((int)Constants.EEdgeVector.Count);
            foreach (double[] row in rows) edges.Add(Row(row), Color.Red);
            return edges;
        }

        public static Tensor Row(params double[] values)
        {
            Tensor row = new Tensor(values.Length);
            for (int i = 0; i < values.Length; i++) row[i] = values[i];
            return row;
        }

        public static double[] Column(Data data, int column)
        {
            return data.Values.Select(row => row[column]).ToArray();
        }
    }
}
