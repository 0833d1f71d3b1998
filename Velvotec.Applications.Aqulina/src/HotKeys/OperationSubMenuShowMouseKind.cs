/*
 * Values naming mouse input options for showing an operation submenu.
 */
namespace Velvotec.Applications.Aqulina.HotKeys
{
    public enum OperationSubMenuShowMouseKind
    {
        None,
        LeftToRight,
        RightToLeft,
        Middle,
    }
}
