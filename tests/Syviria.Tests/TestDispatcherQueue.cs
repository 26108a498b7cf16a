using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using WinRT;
using WinRT.Interop;

namespace Syviria.Tests;

/// <summary>
/// Test host helper, not product code: a DispatcherQueue off Windows. Its native side is a COM object made here
/// that answers IDispatcherQueue and runs each enqueued handler at once on the calling thread.
/// </summary>
public static unsafe class TestDispatcherQueue
{
    private static readonly Guid IID_IUnknown = new("00000000-0000-0000-C000-000000000046");
    private static readonly Guid IID_IInspectable = new("AF86E2E0-B12D-4C6A-9C5A-D7AA65101E90");
    private static readonly Guid IID_IAgileObject = new("94EA2B94-E9CC-49E0-C0FF-EE64CA8F5B90");
    private static readonly Guid IID_IDispatcherQueue = new("F6EBF8FA-BE1C-5BF6-A467-73DA28738AE8");

    public static DispatcherQueue Create()
    {
        var constructor = typeof(DispatcherQueue).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, new[] { typeof(IObjectReference) });
        return (DispatcherQueue)constructor!.Invoke(new object[] { NewQueue() });
    }

    /// <summary>Gives a window made without its constructor (TestWindows.Create) such a queue as its DispatcherQueue.</summary>
    public static void Attach(Window window) =>
        typeof(Window).GetField("___objRef_global__Microsoft_UI_Xaml_IWindow", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(window, NewQueue());

    private static IObjectReference NewQueue()
    {
        // IUnknown, IInspectable (3 slots), then IDispatcherQueue: CreateTimer, TryEnqueue(handler), TryEnqueue(priority, handler), 4 event slots.
        // It also stands in for a window's IWindow, whose get_DispatcherQueue (slot 13) gives the queue itself.
        var vtable = (IntPtr*)NativeMemory.AllocZeroed(14, (nuint)IntPtr.Size);
        vtable[0] = (IntPtr)(delegate* unmanaged<IntPtr, Guid*, IntPtr*, int>)&QueryInterface;
        vtable[1] = vtable[2] = (IntPtr)(delegate* unmanaged<IntPtr, uint>)&AddRefOrRelease;
        for (int i = 3; i < 13; i++)
            vtable[i] = (IntPtr)(delegate* unmanaged<IntPtr, int>)&NotImplemented;
        vtable[7] = (IntPtr)(delegate* unmanaged<IntPtr, IntPtr, byte*, int>)&TryEnqueue;
        vtable[13] = (IntPtr)(delegate* unmanaged<IntPtr, IntPtr*, int>)&Self;
        var instance = (IntPtr*)NativeMemory.Alloc((nuint)IntPtr.Size);
        instance[0] = (IntPtr)vtable;
        return ObjectReference<IUnknownVftbl>.FromAbi((IntPtr)instance, IID_IUnknown);
    }

    [UnmanagedCallersOnly]
    private static int QueryInterface(IntPtr self, Guid* iid, IntPtr* result)
    {
        bool known = *iid == IID_IUnknown || *iid == IID_IInspectable || *iid == IID_IAgileObject || *iid == IID_IDispatcherQueue;
        *result = known ? self : IntPtr.Zero;
        return known ? 0 : unchecked((int)0x80004002); // E_NOINTERFACE
    }

    // The object lives as long as the test host.
    [UnmanagedCallersOnly]
    private static uint AddRefOrRelease(IntPtr self) => 1;

    [UnmanagedCallersOnly]
    private static int NotImplemented(IntPtr self) => unchecked((int)0x80004001); // E_NOTIMPL

    [UnmanagedCallersOnly]
    private static int Self(IntPtr self, IntPtr* result)
    {
        *result = self;
        return 0;
    }

    [UnmanagedCallersOnly]
    private static int TryEnqueue(IntPtr self, IntPtr handler, byte* enqueued)
    {
        // DispatcherQueueHandler: IUnknown, then Invoke.
        var invoke = (delegate* unmanaged<IntPtr, int>)(*(IntPtr**)handler)[3];
        *enqueued = 1;
        return invoke(handler);
    }
}
