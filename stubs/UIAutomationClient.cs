// Stand-in for Windows' UIAutomationClient COM library, compiled only off Windows, where that library does not
// exist. It declares just the types and members App calls (with the library's GUIDs) so that the code compiles; on
// Windows src/Syviria.csproj references the real library instead. CUIAutomationClass is a COM class as in the
// library's interop assembly: creating it off Windows throws PlatformNotSupportedException, as any COM activation does.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UIAutomationClient
{
    [Guid("30CBE57D-D9D0-452A-AB13-7AC5AC4825EE")]
    public interface IUIAutomation
    {
        IUIAutomationElement GetFocusedElement();
        IUIAutomationTreeWalker ControlViewWalker { get; }
    }

    [Guid("30CBE57D-D9D0-452A-AB13-7AC5AC4825EE")]
    public interface CUIAutomation : IUIAutomation
    {
    }

    [ComImport, Guid("FF48DBA4-60EF-4201-AA87-54103EEF594E"), ClassInterface(ClassInterfaceType.None)]
    public class CUIAutomationClass : CUIAutomation
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern IUIAutomationElement GetFocusedElement();

        public virtual extern IUIAutomationTreeWalker ControlViewWalker
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
    }

    [Guid("D22108AA-8AC5-49A5-837B-37BBB3D7591E")]
    public interface IUIAutomationElement
    {
        object GetCurrentPattern(int patternId);
        string CurrentName { get; }
        int CurrentControlType { get; }
        string CurrentClassName { get; }
    }

    [Guid("4042C624-389C-4AFC-A630-9DF854A541FC")]
    public interface IUIAutomationTreeWalker
    {
        IUIAutomationElement GetParentElement(IUIAutomationElement element);
    }

    [Guid("32EBA289-3583-42C9-9C59-3B6D9A1E9B6A")]
    public interface IUIAutomationTextPattern
    {
        IUIAutomationTextRangeArray GetSelection();
    }

    [Guid("CE4AE76A-E717-4C98-81EA-47371D028EB6")]
    public interface IUIAutomationTextRangeArray
    {
        int Length { get; }
        IUIAutomationTextRange GetElement(int index);
    }

    [Guid("A543CC6A-F4AE-494B-8239-C814481187A8")]
    public interface IUIAutomationTextRange
    {
        string GetText(int maxLength);
    }
}
