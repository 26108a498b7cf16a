/* Test host shim, not product code: Linux has no COM. CsWinRT asks for MTA usage before its first
   WinRT activation and releases it in a finalizer; without this library that finalizer crashes the
   test host. Refusing the usage makes every WinRT call fail as on a machine without WinRT. */
int CoIncrementMTAUsage(void **cookie) { *cookie = 0; return (int)0x80004001; /* E_NOTIMPL */ }
int CoDecrementMTAUsage(void *cookie) { return 0; }
