// Stand-in for the third-party tree list's unbound column type.
namespace DevExpress.XtraTreeList.Data;

public enum UnboundColumnType
{
    Bound,
    String
}
