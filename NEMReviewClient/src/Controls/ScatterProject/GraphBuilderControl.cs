namespace NEM_Review_Client.Controls.ScatterProject
{
    // The scatter designer names its base in this namespace; it is the common chart designer.
    public abstract class GraphBuilderControl : NEM_Review_Client.Controls.GraphBuilderControl
    {
    }
}
