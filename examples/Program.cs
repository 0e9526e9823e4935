/*
 * Builds a window whose only child is an MW6Barcode docked to fill it, so the barcode takes the
 * window's whole client area and follows it when resized. Main checks the two arguments and then
 * runs CreateForm's window as the application's main form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarnoNix.Example
{
    /*Shows one MW6Barcode filling a window: Example.exe SYMBOLOGY MESSAGE, say syCode39 HELLO-123.*/
    public static class Program
    {
        public static Form CreateForm(string symbology, string message)
        {
            var form = new Form { Text = "MW6Barcode: " + symbology, ClientSize = new Size(640, 240) };
            // Docking to Fill is what makes the control's size equal the form's ClientSize of 640
            // by 240.
            form.Controls.Add(new MW6Barcode
            {
                Dock = DockStyle.Fill,
                BackColor = Color.White,
                ForeColor = Color.Black,
                Symbology = (enumSymbology)Enum.Parse(typeof(enumSymbology), symbology),
                Text = message,
            });
            return form;
        }

        [STAThread]
        public static void Main(string[] args)
        {
            // Checking the name here prints the usage line instead of letting Enum.Parse in
            // CreateForm throw on a symbology name it does not know.
            if (args.Length != 2 || !Enum.TryParse(args[0], out enumSymbology _))
            {
                Console.Error.WriteLine("usage: Example.exe SYMBOLOGY MESSAGE, say syCode39 HELLO-123");
                return;
            }
            Application.Run(CreateForm(args[0], args[1]));
        }
    }
}
