namespace QuabeLor
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using Microsoft.VisualStudio.Text;
    using Microsoft.VisualStudio.Text.Classification;
    using Microsoft.VisualStudio.Text.Editor;
    using Xunit;

    // Test-only export in place of the aggregator service that Visual Studio hands in.
    [Export(typeof(IClassifierAggregatorService))]
    public sealed class HostAggregator : IClassifierAggregatorService
    {
        /// <summary>
        /// Returning null is enough here, since composition only needs the export to exist and
        /// neither test asks it for a classifier.
        /// </summary>
        public IClassifier GetClassifier(ITextBuffer textBuffer) => null;
    }

    public class ConnectorTests
    {
        /// <summary>
        /// Shared by both tests, while each test builds and disposes its own container.
        /// </summary>
        static readonly AssemblyCatalog Part = new AssemblyCatalog(typeof(Connector).Assembly);

        [Fact]
        public void ComposesOneListenerForVulcanDocuments()
        {
            using var container = new CompositionContainer(new AggregateCatalog(Part, new TypeCatalog(typeof(HostAggregator))));
            // Assert.Single fails on zero listeners as well as on several.
            var listener = Assert.Single(container.GetExports<IWpfTextViewCreationListener, IDictionary<string, object>>());
            // The metadata values are arrays, so a single content type reads back as a one-element
            // array.
            Assert.Equal(new[] { "Vulcan.Net" }, listener.Metadata["ContentTypes"]);
            Assert.Equal(new[] { "DOCUMENT" }, listener.Metadata["TextViewRoles"]);
            Assert.IsType<Connector>(listener.Value);
        }

        [Fact]
        public void IsNotComposedWithoutAggregator()
        {
            using var container = new CompositionContainer(Part);
            // With HostAggregator left out of the catalog, the test expects no listener export at
            // all.
            Assert.Empty(container.GetExports<IWpfTextViewCreationListener>());
        }
    }
}
