using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.UI.Dispatching;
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
    private static readonly Guid IID_IAgileObject = new("94EA2B94-E9CC-49E0-C0FF-EE64CA8F5B90");
    private static readonly Guid IID_IDispatcherQueue = new("F6EBF8FA-BE1C-5BF6-A467-73DA28738AE8");

    public static DispatcherQueue Create()
    {
        // IUnknown, IInspectable (3 slots), then IDispatcherQueue: CreateTimer, TryEnqueue(handler), TryEnqueue(priority, handler), 4 event slots.
        var vtable = (IntPtr*)NativeMemory.AllocZeroed(13, (nuint)IntPtr.Size);
        vtable[0] = (IntPtr)(delegate* unmanaged<IntPtr, Guid*, IntPtr*, int>)&QueryInterface;
        vtable[1] = vtable[2] = (IntPtr)(delegate* unmanaged<IntPtr, uint>)&AddRefOrRelease;
        for (int i = 3; i < 13; i++)
            vtable[i] = (IntPtr)(delegate* unmanaged<IntPtr, int>)&NotImplemented;
        vtable[7] = (IntPtr)(delegate* unmanaged<IntPtr, IntPtr, byte*, int>)&TryEnqueue;
        var instance = (IntPtr*)NativeMemory.Alloc((nuint)IntPtr.Size);
        instance[0] = (IntPtr)vtable;

        var objRef = ObjectReference<IUnknownVftbl>.FromAbi((IntPtr)instance, IID_IUnknown);
        var constructor = typeof(DispatcherQueue).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, new[] { typeof(IObjectReference) });
        return (DispatcherQueue)constructor!.Invoke(new object[] { objRef });
    }

    [UnmanagedCallersOnly]
    private static int QueryInterface(IntPtr self, Guid* iid, IntPtr* result)
    {
        bool known = *iid == IID_IUnknown || *iid == IID_IAgileObject || *iid == IID_IDispatcherQueue;
        *result = known ? self : IntPtr.Zero;
        return known ? 0 : unchecked((int)0x80004002); // E_NOINTERFACE
    }

    // The object lives as long as the test host.
    [UnmanagedCallersOnly]
    private static uint AddRefOrRelease(IntPtr self) => 1;

    [UnmanagedCallersOnly]
    private static int NotImplemented(IntPtr self) => unchecked((int)0x80004001); // E_NOTIMPL

    [UnmanagedCallersOnly]
    private static int TryEnqueue(IntPtr self, IntPtr handler, byte* enqueued)
    {
        // DispatcherQueueHandler: IUnknown, then Invoke.
        var invoke = (delegate* unmanaged<IntPtr, int>)(*(IntPtr**)handler)[3];
        *enqueued = 1;
        return invoke(handler);
    }
}
