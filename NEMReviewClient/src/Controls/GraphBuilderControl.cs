using System.Threading.Tasks;
using System.Windows.Forms;
using NEM_Review_Client.Workbook;

namespace NEM_Review_Client.Controls
{
    // Base of the chart designers. A designer holds the committed builder (GraphBuilder, the one
    // the research item builds from) and an editing copy (UncommitedGraphBuilder) that its child
    // controls change; committing writes the copy onto the committed builder.
    public abstract class GraphBuilderControl : UserControl
    {
        public event GraphNameChangedEventDelegate GraphNameChanged;

        public abstract GraphBuilder GraphBuilder { get; }

        public abstract GraphBuilder UncommitedGraphBuilder { get; }

        public bool UncommitedChangesMade
        {
            get { return GraphBuilder != null && !GraphBuilder.AreEqualForGraphCreationPurposes(UncommitedGraphBuilder); }
        }

        public abstract void SetGraphBuilder(GraphBuilder graphBuilder);

        public void CommitChanges()
        {
            if (GraphBuilder != null)
            {
                UncommitedGraphBuilder.WriteTo(GraphBuilder);
            }
        }

        public bool IsUncommitedGraphBuilderValid()
        {
            return GraphBuilder != null && UncommitedGraphBuilder.CanExecute;
        }

        // The designers validate their own settings, commit through UpdateGraphBuilder and then
        // call this; the chart itself is rebuilt by the tab when its view changes.
        public virtual Task UpdateGraph()
        {
            return Task.CompletedTask;
        }

        protected void UpdateGraphBuilder()
        {
            CommitChanges();
        }

        protected void doGraphNameChanged(GraphNameChangedEventArgs args)
        {
            GraphNameChanged?.Invoke(this, args);
        }
    }
}
