// Stand-in for DevExpress (the print preview window of XtraPrinting and XtraReports), written for this project.
// Mono's WinForms print preview needs an installed printer even to lay the pages out (its page
// settings and preview controller refuse without one), so the pages are drawn here into images.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting.Preview
{
    /// <summary>A document whose pages can be drawn for the preview without a printer.</summary>
    public abstract class PreviewDocument : PrintDocument
    {
        /// <summary>US Letter in hundredths of an inch, drawn at 100 dots per inch.</summary>
        public static readonly Size PageSize = new Size(850, 1100);

        /// <summary>True while the pages are drawn for the preview rather than printed.</summary>
        protected bool Previewing { get; private set; }

        /// <summary>Runs the document as Print does, each page on a white image with one-inch margins.</summary>
        public List<Image> DrawPages()
        {
            var pages = new List<Image>();
            var pageBounds = new Rectangle(Point.Empty, PageSize);
            Rectangle marginBounds = Rectangle.FromLTRB(100, 100, PageSize.Width - 100, PageSize.Height - 100);
            Previewing = true;
            try
            {
                OnBeginPrint(new PrintEventArgs());
                PrintPageEventArgs e;
                do
                {
                    var page = new Bitmap(PageSize.Width, PageSize.Height);
                    page.SetResolution(100, 100);
                    pages.Add(page);
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        e = new PrintPageEventArgs(g, marginBounds, pageBounds, DefaultPageSettings);
                        OnPrintPage(e);
                    }
                } while (e.HasMorePages && !e.Cancel);
                OnEndPrint(new PrintEventArgs());
            }
            finally
            {
                Previewing = false;
            }
            return pages;
        }

        /// <summary>Shows the pages in the preview window, modal or not; the window disposes the document.</summary>
        public void ShowPreview(bool modal)
        {
            var form = new PrintPreviewFormEx(this);
            if (!modal)
            {
                form.Show();
                return;
            }
            using (form)
                form.ShowDialog();
        }
    }

    /// <summary>The preview window: the pages one under the other, a zoom and a Print button.</summary>
    public class PrintPreviewFormEx : Form
    {
        private readonly PreviewDocument document;
        private readonly List<Image> pages;
        private readonly FlowLayoutPanel pagePanel = new FlowLayoutPanel
        {
            Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.Gray
        };
        private readonly ToolStripComboBox zoom = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public PrintPreviewFormEx(PreviewDocument document)
        {
            this.document = document;
            pages = document.DrawPages();
            Text = "Print Preview";
            Size = new Size(900, 750);
            StartPosition = FormStartPosition.CenterScreen;

            var tools = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            var print = new ToolStripButton("Print");
            var close = new ToolStripButton("Close");
            print.Click += (s, e) => Print();
            close.Click += (s, e) => Close();
            zoom.Items.AddRange(new object[] { "50%", "75%", "100%" });
            zoom.SelectedIndexChanged += (s, e) => Zoom(new[] { 0.5F, 0.75F, 1F }[zoom.SelectedIndex]);
            tools.Items.AddRange(new ToolStripItem[] { print, new ToolStripLabel("Zoom"), zoom,
                new ToolStripLabel(pages.Count == 1 ? "1 page" : pages.Count + " pages"), close });

            foreach (Image page in pages)
                pagePanel.Controls.Add(new PictureBox { Image = page, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.White, Margin = new Padding(12) });
            Controls.Add(pagePanel);
            Controls.Add(tools);
            zoom.SelectedIndex = 1;
        }

        /// <summary>The pages drawn for the preview</summary>
        public IList<Image> Pages => pages;

        private void Zoom(float scale)
        {
            foreach (Control page in pagePanel.Controls)
                page.Size = new Size((int)(PreviewDocument.PageSize.Width * scale), (int)(PreviewDocument.PageSize.Height * scale));
        }

        /// <summary>Prints on the default printer; without one the printing layer's message is shown.</summary>
        private void Print()
        {
            try
            {
                document.Print();
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Image page in pages)
                    page.Dispose();
                document.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
