namespace QuabeLor
{
    using Microsoft.VisualStudio.Text.Editor;
    using Microsoft.VisualStudio.Text.Classification;
    using Microsoft.VisualStudio.Utilities;
    using System.ComponentModel.Composition;
    using Microsoft.VisualStudio.Text;

    [Export(typeof(IWpfTextViewCreationListener))]
    [ContentType("Vulcan.Net")]
    [TextViewRole(PredefinedTextViewRoles.Document)]
    public sealed class Connector : IWpfTextViewCreationListener
    {
        [Import]
        IClassifierAggregatorService AggregatorFactory = null; // Set via MEF

        public void TextViewCreated(IWpfTextView textView)
        {
            FormatVNKeywords.Create(textView, AggregatorFactory);
        }

        public static void Execute(IWpfTextViewHost host, int Mode)
        {
            // GetProperty only finds a formatter that TextViewCreated stored for this view.
            FormatVNKeywords formatter = host.TextView.Properties.GetProperty<FormatVNKeywords>(typeof(FormatVNKeywords));
            formatter.FormatText(host, Mode);
        }
    }
}
