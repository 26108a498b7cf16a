using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WinRT;
using WinRT.Interop;

namespace Syviria.Tests;

/// <summary>
/// Test host helper, not product code: a window's logic off Windows. The window (or another object whose
/// constructor does more than a test wants) is made without its constructor and its fields are set by name;
/// the named elements its methods touch are projections over a COM object made here that answers every
/// interface and accepts every call.
/// </summary>
internal static class TestWindows
{
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static T Create<T>(params (string Field, object Value)[] fields)
    {
        var window = (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
        foreach (var (field, value) in fields)
            Set(window!, field, value);
        return window;
    }

    public static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, Members)!.SetValue(target, value);

    public static T Get<T>(object target, string field) =>
        (T)target.GetType().GetField(field, Members)!.GetValue(target)!;

    /// <summary>Calls a method of T (or of the target's own type) by name; target is null for a static one.</summary>
    public static object? Call<T>(T? target, string method, params object?[] args) =>
        (target?.GetType() ?? typeof(T)).GetMethod(method, Members | BindingFlags.Static)!.Invoke(target, args);

    /// <summary>A WinUI element whose every call succeeds and does nothing; each is a COM object of its own.</summary>
    public static T Element<T>()
    {
        IntPtr instance = Marshal.AllocHGlobal(IntPtr.Size);
        Marshal.WriteIntPtr(instance, AcceptingVtable.Value);
        var objRef = ObjectReference<IUnknownVftbl>.FromAbi(instance, new Guid("00000000-0000-0000-C000-000000000046"));
        return (T)typeof(T).GetConstructor(Members, new[] { typeof(IObjectReference) })!.Invoke(new object[] { objRef });
    }

    /// <summary>
    /// WinRT's GlobalizationPreferences (Windows only) answered here: its Languages (the getter in slot 9 of its
    /// statics) are those given; the statics' other calls succeed and do nothing.
    /// </summary>
    public static void PreferLanguages(params string[] languages)
    {
        IntPtr list = MarshalInspectable<object>.FromManaged(languages.ToList());
        IntPtr vtable = Marshal.AllocHGlobal(16 * IntPtr.Size), statics = Marshal.AllocHGlobal(IntPtr.Size);
        for (int i = 0; i < 16; i++)
            Marshal.WriteIntPtr(vtable, i * IntPtr.Size, Marshal.ReadIntPtr(AcceptingVtable.Value, i * IntPtr.Size));
        _languagesGetter = (self, result) => { Marshal.WriteIntPtr(result, list); return 0; };
        Marshal.WriteIntPtr(vtable, 9 * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(_languagesGetter));
        Marshal.WriteIntPtr(statics, vtable);
        ActivationFactory.ActivationHandler = (name, iid) => name == "Windows.System.UserProfile.GlobalizationPreferences" ? statics : IntPtr.Zero;
    }

    private delegate int GetterFn(IntPtr self, IntPtr result);
    private static GetterFn _languagesGetter;

    private delegate int QueryInterfaceFn(IntPtr self, ref Guid iid, out IntPtr result);
    private delegate uint RefCountFn(IntPtr self);
    private delegate int AcceptFn(IntPtr self);

    private static readonly QueryInterfaceFn QueryInterface = (IntPtr self, ref Guid iid, out IntPtr result) => { result = self; return 0; };
    private static readonly RefCountFn RefCount = self => 1;
    private static readonly AcceptFn Accept = self => 0; // S_OK; extra arguments are the caller's to clean up

    // The elements live as long as the test host.
    private static readonly Lazy<IntPtr> AcceptingVtable = new(() =>
    {
        const int slots = 512;
        IntPtr vtable = Marshal.AllocHGlobal(slots * IntPtr.Size);
        Marshal.WriteIntPtr(vtable, 0, Marshal.GetFunctionPointerForDelegate(QueryInterface));
        Marshal.WriteIntPtr(vtable, IntPtr.Size, Marshal.GetFunctionPointerForDelegate(RefCount));
        Marshal.WriteIntPtr(vtable, 2 * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(RefCount));
        for (int i = 3; i < slots; i++)
            Marshal.WriteIntPtr(vtable, i * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(Accept));
        return vtable;
    });
}
