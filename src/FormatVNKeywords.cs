/*
 * Recases keyword text in one view's buffer. Create keeps a single formatter per view in the
 * view's property bag, built on a classifier aggregated over the buffer. FormatText then
 * classifies the whole current snapshot and rewrites each span whose classification name contains
 * keyword, unless its text begins with a colon.
 */
namespace QuabeLor
{
    using System;
    using System.Collections.Generic;
    using Microsoft.VisualStudio.Text;
    using Microsoft.VisualStudio.Text.Editor;
    using Microsoft.VisualStudio.Text.Classification;
    using Microsoft.VisualStudio.Utilities;
    using System.Globalization;

    public class FormatVNKeywords
    {
        private readonly IWpfTextView view;
        private readonly IClassifier classifier;

        private FormatVNKeywords(IWpfTextView view, IClassifierAggregatorService AggregatorFactory)
        {
            this.view = view;

            this.classifier = AggregatorFactory.GetClassifier(view.TextBuffer);
        }

        public static FormatVNKeywords Create(IWpfTextView view, IClassifierAggregatorService AggregatorFactory)
        {
            // The singleton property is keyed on the type, so repeated calls for the same view
            // return the first instance.
            return view.Properties.GetOrCreateSingletonProperty(() => new FormatVNKeywords(view, AggregatorFactory));
        }

        public void FormatText(IWpfTextViewHost viewHost, int Mode)
        {
            ITextBuffer TextBuffer = viewHost.TextView.TextBuffer;
            SnapshotSpan documentSpan = new SnapshotSpan(TextBuffer.CurrentSnapshot, 0, TextBuffer.CurrentSnapshot.Length);
            IList<ClassificationSpan> spans = this.classifier.GetClassificationSpans(documentSpan);
            string classificationName;
            string Word;

            foreach (ClassificationSpan span in spans)
            {
            // Lowercasing makes the match case-insensitive, so a name such as Keyword also
            // qualifies.
            classificationName = span.ClassificationType.Classification.ToLower();
            if (classificationName.Contains("keyword"))
            {

            SnapshotSpan Snap = span.Span;

            Word = viewHost.TextView.TextSnapshot.GetText(Snap);

                if (!Word.StartsWith(":"))
                {
                    // Mode 0 gives upper case, 1 lower case and 2 title case; any other value
                    // leaves the word as read but still writes it back.
                    switch (Mode)
                    {
                        case 0:
                            Word = Word.ToUpper();
                            break;
                        case 1:
                            Word = Word.ToLower();
                            break;
                        case 2:
                            TextInfo ti = (new CultureInfo("en-US", false)).TextInfo;
                            // ToTitleCase keeps all-capital words as they are, so the word is
                            // lowered first: WHILE becomes while, then While.
                            Word = ti.ToTitleCase(Word.ToLower());
                            break;
                    }
                    TextBuffer.Replace(Snap, Word);
                }
            }
            }
        }
    }
}
