// Stands in for Microsoft.Office.Interop.Word, the Word interop assembly. Word is a host program
// that cannot run here, so this plain stand-in keeps what 017 Create_WordFile.cs uses and writes the
// text typed into the document: ApplicationClass/Application, Documents.Add, ActiveWindow (View.Type,
// View.SeekView, ActivePane.Selection), Selection (Font, ParagraphFormat, TypeText, TypeParagraph,
// InsertAfter, MoveDown), Document.SaveAs/Close, Quit, and the enum members it names.
// Typing always goes to the end of the story that View.SeekView selects (header or main text), as
// Create_WordFile's moves leave it there. SaveAs writes the header text, then the main text, one
// paragraph a line, as UTF-8 text to the named file. Fonts, alignment and line spacing are kept but
// not written.
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    public enum WdViewType { wdOutlineView = 2 }

    public enum WdSeekView { wdSeekMainDocument = 0, wdSeekPrimaryHeader = 1 }

    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2 }

    public enum WdUnits { wdLine = 5 }

    public enum WdSaveOptions { wdDoNotSaveChanges = 0 }

    public class Application
    {
        private readonly Window window = new Window();

        public Application() { Documents = new Documents(window); }

        public Documents Documents { get; private set; }

        public Window ActiveWindow { get { return window; } }

        public Selection Selection { get { return window.Selection; } }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
    }

    public class ApplicationClass : Application { }

    public class Documents
    {
        private readonly Window window;

        internal Documents(Window window) { this.window = window; }

        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            window.Document = new Document();
            return window.Document;
        }
    }

    public class Document
    {
        internal readonly StringBuilder Header = new StringBuilder();
        internal readonly StringBuilder Text = new StringBuilder();

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            string header = Header.ToString();
            File.WriteAllText((string)FileName, (header.Length > 0 ? header + "\r\n" : "") + Text.ToString(), new UTF8Encoding(true));
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
    }

    public class Window
    {
        internal Document Document;

        public Window()
        {
            View = new View();
            Selection = new Selection(this);
            ActivePane = new Pane(Selection);
        }

        public View View { get; private set; }

        public Pane ActivePane { get; private set; }

        public Selection Selection { get; private set; }
    }

    public class Pane
    {
        internal Pane(Selection selection) { Selection = selection; }

        public Selection Selection { get; private set; }
    }

    public class View
    {
        public WdViewType Type { get; set; }

        public WdSeekView SeekView { get; set; }
    }

    public class Selection
    {
        private readonly Window window;

        internal Selection(Window window)
        {
            this.window = window;
            Font = new Font();
            ParagraphFormat = new ParagraphFormat();
        }

        public Font Font { get; private set; }

        public ParagraphFormat ParagraphFormat { get; private set; }

        private StringBuilder Story
        {
            get { return window.View.SeekView == WdSeekView.wdSeekPrimaryHeader ? window.Document.Header : window.Document.Text; }
        }

        public void TypeText(string Text) { Story.Append(Text); }

        public void TypeParagraph() { Story.Append("\r\n"); }

        public void InsertAfter(string Text) { Story.Append(Text); }

        /// <summary>光标总在末尾，向下移动不改变位置；返回移动的单位数 0</summary>
        public int MoveDown(ref object Unit, ref object Count, ref object Extend) { return 0; }
    }

    public class Font
    {
        public string Name { get; set; }

        public float Size { get; set; }
    }

    public class ParagraphFormat
    {
        public WdParagraphAlignment Alignment { get; set; }

        public float LineSpacing { get; set; }
    }
}
