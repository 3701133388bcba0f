// Stands in for Telerik UI for WinForms (Telerik.WinControls.UI PDF viewer and print document) and the fixed
// document model (Telerik.Windows.Documents.Fixed.Model). The stand-in reads a PDF file's pages but has no
// renderer: exporting or printing a page reports that it cannot draw PDF content.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Telerik.Windows.Documents.Fixed.Model;

namespace Telerik.Windows.Documents.Fixed.Model
{
    public class RadFixedPage
    {
    }

    /// <summary>A PDF document as a list of pages.</summary>
    public class RadFixedDocument
    {
        private readonly Collection<RadFixedPage> pages = new Collection<RadFixedPage>();

        public Collection<RadFixedPage> Pages
        {
            get { return pages; }
        }

        /// <summary>Reads the page objects of a PDF file (objects of /Type /Page).</summary>
        internal static RadFixedDocument Read(string path)
        {
            string content = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(path));
            if (!content.StartsWith("%PDF", StringComparison.Ordinal))
                throw new InvalidDataException("Not a PDF file: " + path);
            RadFixedDocument document = new RadFixedDocument();
            foreach (Match match in Regex.Matches(content, @"/Type\s*/Page(?![A-Za-z])"))
                document.pages.Add(new RadFixedPage());
            return document;
        }
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Element of the PDF viewer. The document is read by the element's rendering worker; DocumentLoaded is raised
    /// when it has finished.
    /// </summary>
    public class RadPdfViewerElement : VisualElement
    {
        private readonly BackgroundWorker renderingWorker = new BackgroundWorker();
        private string path;

        internal RadPdfViewerElement()
        {
            renderingWorker.DoWork += (s, e) => e.Result = RadFixedDocument.Read((string)e.Argument);
            renderingWorker.RunWorkerCompleted += (s, e) =>
            {
                if (e.Error != null)
                    return;
                Document = (RadFixedDocument)e.Result;
                if (DocumentLoaded != null)
                    DocumentLoaded(this, EventArgs.Empty);
            };
        }

        internal event EventHandler DocumentLoaded;

        public RadFixedDocument Document { get; private set; }

        internal void Load(string file)
        {
            path = file;
            renderingWorker.RunWorkerAsync(file);
        }

        /// <summary>Picture of a page (numbered from 1); needs a PDF renderer, which the stand-in does not have.</summary>
        public Image ExportPage(int pageNumber, double scale, bool useCropBox, ImageFormat format)
        {
            if (Document == null || pageNumber < 1 || pageNumber > Document.Pages.Count)
                throw new ArgumentOutOfRangeException("pageNumber");
            throw new NotSupportedException("No PDF renderer is available to draw " + path);
        }

        internal void PrintPage(PrintPageEventArgs e, int pageIndex)
        {
            throw new NotSupportedException("No PDF renderer is available to print " + path);
        }
    }

    /// <summary>PDF viewer control; LoadDocument reads the file in the background and then raises DocumentLoaded.</summary>
    public class RadPdfViewer : Control
    {
        private readonly RadPdfViewerElement pdfViewerElement = new RadPdfViewerElement();

        public RadPdfViewer()
        {
            pdfViewerElement.DocumentLoaded += (s, e) =>
            {
                if (DocumentLoaded != null)
                    DocumentLoaded(s, e);
            };
        }

        /// <summary>Raised with the viewer element as sender.</summary>
        public event EventHandler DocumentLoaded;

        public RadPdfViewerElement PdfViewerElement
        {
            get { return pdfViewerElement; }
        }

        public void LoadDocument(string path)
        {
            pdfViewerElement.Load(path);
        }

        public void LoadElementTree()
        {
            CreateControl();
        }
    }

    /// <summary>Print document printing the object it is associated with (a PDF viewer element).</summary>
    public class RadPrintDocument : PrintDocument
    {
        private int pageIndex;

        public object AssociatedObject { get; set; }

        public bool Landscape
        {
            get { return DefaultPageSettings.Landscape; }
            set { DefaultPageSettings.Landscape = value; }
        }

        public PaperSize PaperSize
        {
            get { return DefaultPageSettings.PaperSize; }
            set { DefaultPageSettings.PaperSize = value; }
        }

        public Margins Margins
        {
            get { return DefaultPageSettings.Margins; }
            set { DefaultPageSettings.Margins = value; }
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            pageIndex = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            RadPdfViewerElement pdf = AssociatedObject as RadPdfViewerElement;
            if (pdf == null || pdf.Document == null)
            {
                e.HasMorePages = false;
                return;
            }
            pdf.PrintPage(e, pageIndex);
            pageIndex++;
            e.HasMorePages = pageIndex < pdf.Document.Pages.Count;
        }
    }
}
