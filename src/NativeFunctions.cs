/*
 * Bridges managed code to a native C++ runtime and to objects laid out in raw 32-bit memory. The
 * extern declarations reach native string, exception, stream, locale and allocation routines,
 * while the methods with bodies read and write fixed byte offsets of native structures, storing
 * every pointer and every GCHandle in a 4-byte slot. A position keeps an optional action chain at
 * offset 20 and a listener handle at offset 8. BeginComputing and EndComputing keep a nesting
 * counter so the listener hears only the outermost start and end. Action chains link through
 * offset 24 and are read, reset or freed link by link. The remaining helpers give tree, deque and
 * iterator access by offset, with memory taken from @new and given back through delete.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Security;

internal partial class Native
{
    /// <summary>
    /// Bodiless methods marked MethodImplOptions.Unmanaged are bound to native code, and
    /// PreserveSig keeps each native return value as the method's result instead of turning it into
    /// an exception.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    public unsafe static extern std.String* StringCtor(std.String* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    public unsafe static extern std.String* StringCtor(std.String* p0, sbyte* p1, uint p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void ExceptionDtor(exception* p0);
    /// <summary>
    /// Only some entry points carry DllImport naming the cxxruntime library, and those are resolved
    /// from that library through platform invoke.
    /// </summary>
    [DllImport("cxxruntime")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void StringDtor(std.String* p0);
    [DllImport("cxxruntime")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern sbyte* StringCStr(std.String* p0);
    [DllImport("cxxruntime")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void delete(void* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void FreeBlock(void* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    public unsafe static extern std.String* StringCtor(std.String* p0, std.String* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    public unsafe static extern exception* ExceptionCtor(exception* p0, exception* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.String* StringAppend(std.String* p0, std.String* p1);
    [DllImport("cxxruntime")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    public unsafe static extern std.String* StringCtor(std.String* p0, sbyte* p1);
    [DllImport("cxxruntime")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void* @new(uint p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    public unsafe static extern exception* ExceptionCtor(exception* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void WStringDtor(std.WString* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    public unsafe static extern std.WString* WStringCtor(std.WString* p0, std.WString* p1);
    /// <summary>
    /// The native result is read as a single byte, so any non-zero byte counts as true; Less for
    /// wide strings depends on this for its ordering.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool WStringLess(std.WString* p0, std.WString* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);
    /// <summary>
    /// MoveRange copies with this routine because it handles overlapping source and destination,
    /// and it uses the returned destination pointer to compute its own result.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void* memmove(void* p0, void* p1, uint p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern int __CxxQueryExceptionSize();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern int __CxxDetectRethrow(void* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    public unsafe static extern std.WString* WStringCtor(std.WString* p0, char* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern char* WStringCStr(std.WString* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.String.const_iterator* StringBegin(std.String* p0, std.String.const_iterator* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.String.const_iterator* StringEnd(std.String* p0, std.String.const_iterator* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void DestroyAttachment(Attachment* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void CharBufferLock(std.fq* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.fq* CharIosBuffer(std.gd* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void WideBufferLock(std.fs* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.fs* WideIosBuffer(std.ge* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void CharBufferUnlock(std.fq* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void WideBufferUnlock(std.fs* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void LockitDtor(std._Lockit* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void FacetIncref(std.locale.facet* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void FacetRegister(std.locale.facet* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    public unsafe static extern bad_cast* BadCastCtor(bad_cast* p0, sbyte* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern uint CharFacetCategory(std.locale.facet** p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.locale.facet* LocaleGetFacet(std.locale* p0, uint p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern uint LocaleIdValue(std.locale.id* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    public unsafe static extern std._Lockit* LockitCtor(std._Lockit* p0, int p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern uint WideFacetCategory(std.locale.facet** p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    public unsafe static extern std.String* StringCtor(std.String* p0, uint p1, sbyte p2);
    [DllImport("cxxruntime")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.String* StringAppend(std.String* p0, sbyte* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.String* StringAppend(std.String* p0, sbyte p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.WString* WStringAppend(std.WString* p0, std.WString* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    public unsafe static extern std.WString* WStringCtor(std.WString* p0, uint p1, char p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.WString* WStringAppend(std.WString* p0, char* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.WString* WStringAppend(std.WString* p0, char p1);
    /// <summary>
    /// The one-byte return marshalling applies here as well: zero is false and any other byte is
    /// true.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool CharInputPrefix(std.fi* p0, bool p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool WideInputPrefix(std.fj* p0, bool p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.fg* CharOutputFlush(std.fg* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.fg* CharIosTie(std.gd* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool IosGood(std.ios_base* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void CharOutputSuffix(std.fg* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool UncaughtException();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.fh* WideOutputFlush(std.fh* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.fh* WideIosTie(std.ge* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void WideOutputSuffix(std.fh* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern int IosWidth(std.ios_base* p0, int p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void CharIosSetState(std.gd* p0, int p1, bool p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern int CharBufferSgetc(std.fq* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.String* StringAppendChars(std.String* p0, uint p1, sbyte p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern sbyte CharTraitsToChar(int* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool CharTypeIs(std.fd* p0, short p1, sbyte p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool CharTraitsEqInt(int* p0, int* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern int CharTraitsEof();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern int CharBufferSnextc(std.fq* p0);
    [DllImport("cxxruntime")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern uint StringSize(std.String* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern int IosWidth(std.ios_base* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.String* StringErase(std.String* p0, uint p1, uint p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void LocaleDtor(std.locale* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.locale* IosGetLocale(std.ios_base* p0, std.locale* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern uint StringLength(std.String* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern int CharBufferPubsync(std.fq* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern int CharTraitsLength(sbyte* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern sbyte* StringAt(std.String* p0, uint p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern sbyte CharIosFill(std.gd* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern int CharBufferSputc(std.fq* p0, sbyte p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern int IosFlags(std.ios_base* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void WideIosSetState(std.ge* p0, int p1, bool p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern ushort WideBufferSgetc(std.fs* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.WString* WStringAppendChars(std.WString* p0, uint p1, char p2);
    /// <summary>
    /// U2 marshalling hands the native 16-bit unit back as a C# char without any character
    /// conversion.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U2)]
    public unsafe static extern char WideTraitsToChar(ushort* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool WideTypeIs(std.fe* p0, short p1, char p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool WideTraitsEqInt(ushort* p0, ushort* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern ushort WideTraitsEof();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern ushort WideBufferSnextc(std.fs* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern uint WStringSize(std.WString* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern std.WString* WStringErase(std.WString* p0, uint p1, uint p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern uint WStringLength(std.WString* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern ushort WideBufferPubsync(std.fs* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern ushort WideTraitsToInt(char* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern char* WStringAt(std.WString* p0, uint p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U2)]
    public unsafe static extern char WideIosFill(std.ge* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern ushort WideBufferSputc(std.fs* p0, char p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern sbyte CharIosWiden(std.gd* p0, sbyte p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U2)]
    public unsafe static extern char WideIosWiden(std.ge* p0, sbyte p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern int InvokeNative(void* p0, uint p1, void* p2);

    /// <summary>
    /// Stores the position's address in the first 4-byte slot and raises its computing level, so
    /// ComputeLocDtor must later run on the same object to bring the counter at offset 28 back. The
    /// pointer is reused as a PositionBase with no offset change, so both views must start at the
    /// same address.
    /// </summary>
    [SpecialName]
    public unsafe static depman.compute_loc* ComputeLocCtor(depman.compute_loc* self, depman.Position* r)
    {
        *(int*)self = (int)r;
        BeginComputing((depman.PositionBase*)r);
        return self;
    }

    /// <summary>
    /// Reads back the position saved by ComputeLocCtor and balances its BeginComputing. A second
    /// call would leave the counter at -1, so the next BeginComputing would find it non-zero and
    /// send no computing notice.
    /// </summary>
    public unsafe static void ComputeLocDtor(depman.compute_loc* self)
    {
        EndComputing((depman.PositionBase*)(*(int*)self));
    }

    /// <summary>
    /// Runs the chain destructor, then frees the memory only when bit 0 of flags is set. With flags
    /// 0 the object is destroyed in place and its storage is left to the caller; self is returned
    /// either way.
    /// </summary>
    public unsafe static void* DeletingDtor(depman.ActionChain* self, uint flags)
    {
        ActionChainDtor(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return (void*)self;
    }

    /// <summary>
    /// Gives cached values only if every link from this one to the last reports no pending check. A
    /// link whose environment needs checking returns null at once; otherwise the request passes
    /// down the link at offset 24, and the final link returns the dictionary behind the handle at
    /// offset 16. Example: links A then B, where only B's environment needs a check, yield null
    /// even though A is clean.
    /// </summary>
    public unsafe static System.Collections.IDictionary ActionChainGetCached(depman.ActionChain* self)
    {
        // Offset 12 holds a GCHandle to this link's caching environment, stored as a 32-bit
        // integer.
        GCHandle envHandle = (GCHandle)new IntPtr(*(int*)((nint)self + 12));
        if (((depman.CachingEnv)envHandle.Target).needs_check())
        {
            return null;
        }

        // Offset 24 is the next link in the chain; 0 marks this link as the last one.
        uint next = (uint)(*(int*)((nint)self + 24));
        if (next != 0u)
        {
            return ActionChainGetCached((depman.ActionChain*)next);
        }

        // Only the last link's dictionary is ever returned; the dictionaries of earlier links are
        // not read on this path.
        GCHandle valuesHandle = (GCHandle)new IntPtr(*(int*)((nint)self + 16));
        return (System.Collections.IDictionary)valuesHandle.Target;
    }

    /// <summary>
    /// Flags only this link's environment. ActionChainGetCached then returns null when started from
    /// this link or any earlier one, because the walk reaches this link and stops.
    /// </summary>
    public unsafe static void ActionChainInvalidate(depman.ActionChain* self)
    {
        GCHandle envHandle = (GCHandle)new IntPtr(*(int*)((nint)self + 12));
        ((depman.CachingEnv)envHandle.Target).set_needs_check(true);
    }

    /// <summary>
    /// Cuts the chain after this link and empties its values: the next link is destroyed and freed,
    /// the link field is zeroed, and the values handle is pointed at null. The handle itself stays
    /// allocated, so it can take a new target later without a fresh allocation.
    /// </summary>
    public unsafe static void ActionChainReset(depman.ActionChain* self)
    {
        depman.ActionChain* next = (depman.ActionChain*)(*(int*)((nint)self + 24));
        if (next != null)
        {
            // Destroying before freeing lets the next link release its own resources while its
            // memory is still valid.
            ActionChainDtor(next);
            delete((void*)next);
        }

        *(int*)((nint)self + 24) = 0;
        // The link field was zeroed just above so it does not keep the freed address. Clearing the
        // target keeps the handle but makes a later ActionChainGetCached on this link return null.
        GCHandle valuesHandle = (GCHandle)new IntPtr(*(int*)((nint)self + 16));
        valuesHandle.Target = null;
    }

    /// <summary>
    /// Finds the first link whose depth at offset 32 is at least depth and resets it, which drops
    /// every later link. If the chain ends first, nothing changes. Example: depths 0, 1 and 2 with
    /// depth 1 stop at the depth-1 link, free the depth-2 link and clear the depth-1 values; depth
    /// 5 walks off the end and returns.
    /// </summary>
    public unsafe static void ActionChainResetFromDepth(depman.ActionChain* self, int depth)
    {
        depman.ActionChain* chain = self;
        while (*(int*)((nint)chain + 32) < depth)
        {
            uint next = (uint)(*(int*)((nint)chain + 24));
            if (next == 0u)
            {
                return;
            }

            chain = (depman.ActionChain*)next;
        }

        ActionChainReset(chain);
    }

    /// <summary>
    /// Asks the action held by the handle at offset 8 for its definitions on every call; nothing is
    /// stored in the chain.
    /// </summary>
    public unsafe static System.Collections.ICollection ActionChainGetDefs(depman.ActionChain* self)
    {
        GCHandle actionHandle = (GCHandle)new IntPtr(*(int*)((nint)self + 8));
        return ((depman.Action)actionHandle.Target).GetDefs();
    }

    /// <summary>
    /// Allocates a normal GCHandle for the action and stores its 32-bit value in the first slot,
    /// which keeps the action reachable while native memory refers to it. ActionRootDtor must free
    /// that handle exactly once.
    /// </summary>
    [SpecialName]
    public unsafe static ActionRoot* ActionRootCtor(ActionRoot* self, depman.Action t)
    {
        GCHandle handle = GCHandle.Alloc((object)t);
        IntPtr pointer = (IntPtr)handle;
        *(int*)self = pointer.ToInt32();
        return self;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. Converting that zero back with GCHandle throws
    /// InvalidOperationException, so ActionRootGet must not run after this.
    /// </summary>
    public unsafe static void ActionRootDtor(ActionRoot* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Rebuilds the handle from the stored integer and returns its target; the handle stays owned
    /// by the root.
    /// </summary>
    public unsafe static depman.Action ActionRootGet(ActionRoot* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        return (depman.Action)handle.Target;
    }

    /// <summary>
    /// Uses the same handle scheme as ActionRootCtor, holding a caching environment instead of an
    /// action.
    /// </summary>
    [SpecialName]
    public unsafe static CachingEnvRoot* CachingEnvRootCtor(CachingEnvRoot* self, depman.CachingEnv t)
    {
        GCHandle handle = GCHandle.Alloc((object)t);
        IntPtr pointer = (IntPtr)handle;
        *(int*)self = pointer.ToInt32();
        return self;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, so the two accessors below must not be called
    /// afterwards.
    /// </summary>
    public unsafe static void CachingEnvRootDtor(CachingEnvRoot* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Arrow and Value read the same handle and return the same target; neither allocates or frees
    /// anything.
    /// </summary>
    public unsafe static depman.CachingEnv CachingEnvRootArrow(CachingEnvRoot* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        return (depman.CachingEnv)handle.Target;
    }

    public unsafe static depman.CachingEnv CachingEnvRootValue(CachingEnvRoot* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        return (depman.CachingEnv)handle.Target;
    }

    /// <summary>
    /// The handle allocated here is later retargeted by DictionaryRootAssign rather than replaced,
    /// so one handle serves the root for its whole life.
    /// </summary>
    [SpecialName]
    public unsafe static DictionaryRoot* DictionaryRootCtor(DictionaryRoot* self, System.Collections.IDictionary t)
    {
        GCHandle handle = GCHandle.Alloc((object)t);
        IntPtr pointer = (IntPtr)handle;
        *(int*)self = pointer.ToInt32();
        return self;
    }

    /// <summary>
    /// Frees the single handle made by DictionaryRootCtor; any dictionary it still targeted is no
    /// longer kept alive by this root.
    /// </summary>
    public unsafe static void DictionaryRootDtor(DictionaryRoot* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Swaps the handle's target in place: no handle is allocated or freed, and the previous
    /// dictionary is no longer held by this root. Passing null empties the root while keeping the
    /// handle valid.
    /// </summary>
    public unsafe static DictionaryRoot* DictionaryRootAssign(DictionaryRoot* self, System.Collections.IDictionary t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Target = t;
        return self;
    }

    public unsafe static System.Collections.IDictionary DictionaryRootArrow(DictionaryRoot* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        return (System.Collections.IDictionary)handle.Target;
    }

    public unsafe static System.Collections.IDictionary DictionaryRootValue(DictionaryRoot* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        return (System.Collections.IDictionary)handle.Target;
    }

    /// <summary>
    /// The message string sits 12 bytes into the error object. The returned character pointer stays
    /// valid only while that string is alive and unchanged.
    /// </summary>
    public unsafe static sbyte* LogicErrorWhat(std.logic_error* self)
    {
        return StringCStr((std.String*)((nint)self + 12));
    }

    /// <summary>
    /// Neither argument is read, so the copy leaves self exactly as it was and returns it.
    /// </summary>
    [SpecialName]
    public unsafe static std.y* AllocatorCopy(std.y* self, std.y* other)
    {
        return self;
    }

    [SpecialName]
    public unsafe static std.x* AllocatorCopy(std.x* self, std.x* other)
    {
        return self;
    }

    /// <summary>
    /// Depth is the 4-byte value at offset 32, the same field ActionChainResetFromDepth compares
    /// against.
    /// </summary>
    public unsafe static int ActionChainDepth(depman.ActionChain* self)
    {
        return *(int*)((nint)self + 32);
    }

    /// <summary>
    /// Uses the same two steps as the action chain version: TreeDtor always runs, and delete runs
    /// only when bit 0 of flags is set.
    /// </summary>
    public unsafe static void* DeletingDtor(std.bm* self, uint flags)
    {
        TreeDtor(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return (void*)self;
    }

    public unsafe static void* DeletingDtor(std.bo* self, uint flags)
    {
        TreeDtor(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return (void*)self;
    }

    /// <summary>
    /// Tears down through DequeTidy on the same memory viewed as std.ck, so the two types must
    /// share their layout from offset 0.
    /// </summary>
    public unsafe static void DequeDtor(std.bt* self)
    {
        DequeTidy((std.ck*)self);
    }

    /// <summary>
    /// The wide string sits at offset 0, so destroying it releases the string's storage; the
    /// 32-byte slot holding it is not freed here.
    /// </summary>
    public unsafe static void ValueDtor(std.bq* self)
    {
        WStringDtor((std.WString*)self);
    }

    /// <summary>
    /// If the position stored at offset 32 is the one passed in, compared by address, the field
    /// moves on to NextPosition of it. Any other position leaves the field unchanged.
    /// </summary>
    public unsafe static void DepManagerUpdatePosition(depman.DepManager* self, depman.Position* position)
    {
        uint current = (uint)(*(int*)((nint)self + 32));
        if ((nint)current == (nint)position)
        {
            *(int*)((nint)self + 32) = (int)NextPosition((depman.Position*)current);
        }
    }

    /// <summary>
    /// Writes the result of a zero test into the byte at offset 28: n of 0 stores true, while any
    /// other value, such as 5 or -1, stores false.
    /// </summary>
    public unsafe static void DepManagerSetFlag(depman.DepManager* self, int n)
    {
        *(bool*)((nint)self + 28) = (0 == n);
    }

    /// <summary>
    /// The end iterator holds the node address stored at offset 4 of the container, so it compares
    /// equal to any iterator that has reached that node.
    /// </summary>
    public unsafe static std.ae.iterator* End(std.ae* self, std.ae.iterator* result)
    {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }

    public unsafe static std.bl.iterator* End(std.bl* self, std.bl.iterator* result)
    {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }

    /// <summary>
    /// Emptiness comes from the count at offset 8, the same field Count returns, so no nodes are
    /// walked.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IsEmpty(std.bl* self)
    {
        return *(int*)((nint)self + 8) == 0;
    }

    /// <summary>
    /// Wraps LowerBoundNode and stores the node address it returns into the iterator's single slot.
    /// </summary>
    public unsafe static std.bl.iterator* LowerBound(std.bl* self, std.bl.iterator* result, depman.Position** _Keyval)
    {
        *(int*)result = (int)LowerBoundNode(self, _Keyval);
        return result;
    }

    /// <summary>
    /// An iterator is a bare node address, and the stored value begins 12 bytes in, after the three
    /// 4-byte link fields.
    /// </summary>
    public unsafe static depman.Position** Deref(std.bl.iterator* self)
    {
        return (depman.Position**)(*(int*)self + 12);
    }

    /// <summary>
    /// Two iterators are equal exactly when they hold the same node address; the containers they
    /// came from are not compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorEquals(std.bl.const_iterator* self, std.bl.const_iterator* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    public unsafe static std.bp.iterator* End(std.bp* self, std.bp.iterator* result)
    {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IsEmpty(std.bp* self)
    {
        return *(int*)((nint)self + 8) == 0;
    }

    public unsafe static std.bp.iterator* LowerBound(std.bp* self, std.bp.iterator* result, depman.Position** _Keyval)
    {
        *(int*)result = (int)LowerBoundNode(self, _Keyval);
        return result;
    }

    /// <summary>
    /// The value at offset 12 is the position and chain pair that PairInit fills.
    /// </summary>
    public unsafe static std.ci* Deref(std.bp.iterator* self)
    {
        return (std.ci*)(*(int*)self + 12);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorEquals(std.bp.const_iterator* self, std.bp.const_iterator* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    public unsafe static std.ao* Deref(std.ae.iterator* self)
    {
        return (std.ao*)(*(int*)self + 12);
    }

    /// <summary>
    /// Zeroes the four words after offset 0, so the deque starts with no storage and a count of 0;
    /// offset 0 itself is not written.
    /// </summary>
    [SpecialName]
    public unsafe static std.bt* DequeInit(std.bt* self)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        return self;
    }

    /// <summary>
    /// Offset 16 holds the element count, the same field End adds to the start offset.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IsEmpty(std.bt* self)
    {
        return *(int*)((nint)self + 16) == 0;
    }

    /// <summary>
    /// Forwards to PushBack on the same memory viewed as std.ck, relying on the shared layout noted
    /// for DequeDtor.
    /// </summary>
    public unsafe static void Push(std.bt* self, std.bq* _Val)
    {
        PushBack((std.ck*)self, _Val);
    }

    /// <summary>
    /// Forwards to PopFront on the same std.ck view of the memory.
    /// </summary>
    public unsafe static void Pop(std.bt* self)
    {
        PopFront((std.ck*)self);
    }

    public unsafe static void DequeDtor(std.ck* self)
    {
        DequeTidy(self);
    }

    public unsafe static std.bs.iterator* End(std.bs* self, std.bs.iterator* result)
    {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }

    /// <summary>
    /// Each node here stores one action chain pointer at offset 12, and the returned address points
    /// at that slot.
    /// </summary>
    public unsafe static depman.ActionChain** Deref(std.bs.iterator* self)
    {
        return (depman.ActionChain**)(*(int*)self + 12);
    }

    [SpecialName]
    public unsafe static std.bv* AllocatorInit(std.bv* self)
    {
        return self;
    }

    /// <summary>
    /// Orders wide strings with the native WStringLess; the comparer object itself is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool Less(std.bw* self, std.WString* _Left, std.WString* _Right)
    {
        return WStringLess(_Left, _Right);
    }

    /// <summary>
    /// The key string begins at offset 12, right after the three link words. That is the same
    /// address NodeValue returns, because the key is the value's first member.
    /// </summary>
    public unsafe static std.WString* NodeKey(std.ai._Node* _Pnode)
    {
        return (std.WString*)((nint)_Pnode + 12);
    }

    /// <summary>
    /// Stores the node LowerBoundNode finds for the wide-string key into the iterator slot.
    /// </summary>
    public unsafe static std.ae.iterator* LowerBound(std.ae* self, std.ae.iterator* result, std.WString* _Keyval)
    {
        *(int*)result = (int)LowerBoundNode(self, _Keyval);
        return result;
    }

    [SpecialName]
    public unsafe static std.bz* AllocatorInit(std.bz* self)
    {
        return self;
    }

    /// <summary>
    /// In these 20-byte nodes the colour byte is at offset 16 and the nil marker at 17, directly
    /// after the 4-byte value at 12.
    /// </summary>
    public unsafe static sbyte* NodeIsNil(std.cd._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 17);
    }

    /// <summary>
    /// The value is a single Position pointer at offset 12, which ExtractKey also treats as the
    /// key.
    /// </summary>
    public unsafe static depman.Position** NodeValue(std.cd._Node* _Pnode)
    {
        return (depman.Position**)((nint)_Pnode + 12);
    }

    public unsafe static std.cd._Node** NodeLeft(std.cd._Node* _Pnode)
    {
        return (std.cd._Node**)_Pnode;
    }

    public unsafe static std.cd._Node** NodeRight(std.cd._Node* _Pnode)
    {
        return (std.cd._Node**)((nint)_Pnode + 8);
    }

    /// <summary>
    /// Reads the element count kept at offset 8, so the cost does not depend on the tree's size.
    /// </summary>
    public unsafe static uint Count(std.bl* self)
    {
        return (uint)(*(int*)((nint)self + 8));
    }

    /// <summary>
    /// Stores the node UpperBoundNode returns into the iterator's only slot.
    /// </summary>
    public unsafe static std.bl.iterator* UpperBound(std.bl* self, std.bl.iterator* result, depman.Position** _Keyval)
    {
        *(int*)result = (int)UpperBoundNode(self, _Keyval);
        return result;
    }

    /// <summary>
    /// Offset 4 holds the head node, and the head's first slot, its left link, is read as the
    /// leftmost node.
    /// </summary>
    public unsafe static std.cd._Node** LeftMost(std.bl* self)
    {
        return (std.cd._Node**)(*(int*)((nint)self + 4));
    }

    /// <summary>
    /// The root pointer lives in the head node's parent slot, 4 bytes into the head.
    /// </summary>
    public unsafe static std.cd._Node** RootNode(std.bl* self)
    {
        return (std.cd._Node**)(*(int*)((nint)self + 4) + 4);
    }

    /// <summary>
    /// The stored value is its own key, so the same address comes back.
    /// </summary>
    public unsafe static depman.Position** ExtractKey(depman.Position** _Val)
    {
        return _Val;
    }

    [SpecialName]
    public unsafe static std.cb* AllocatorInit(std.cb* self)
    {
        return self;
    }

    /// <summary>
    /// Orders positions by the double at offset 48, ascending. Two positions with equal doubles are
    /// each not less than the other, so any code using this comparison treats them as equivalent
    /// keys; a NaN likewise compares false both ways.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool Less(PositionLess* comparer, depman.Position* left, depman.Position* right)
    {
        return *(double*)((nint)left + 48) < *(double*)((nint)right + 48);
    }

    /// <summary>
    /// Wraps a raw node address as an iterator; no validity check is made on the node.
    /// </summary>
    [SpecialName]
    public unsafe static std.bl.iterator* IteratorInit(std.bl.iterator* self, std.cd._Node* _Pnode)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    /// <summary>
    /// Moves back through the const-iterator MovePrevious. This works because both iterator kinds
    /// hold only the node address in their first slot.
    /// </summary>
    public unsafe static std.bl.iterator* Decrement(std.bl.iterator* self)
    {
        MovePrevious((std.bl.const_iterator*)self);
        return self;
    }

    public unsafe static std.bl.iterator* Increment(std.bl.iterator* self)
    {
        MoveNext((std.bl.const_iterator*)self);
        return self;
    }

    public unsafe static depman.Position** Deref(std.bl.const_iterator* self)
    {
        return (depman.Position**)(*(int*)self + 12);
    }

    /// <summary>
    /// Returns the stored node address so tree code can read links and flags directly.
    /// </summary>
    public unsafe static std.cd._Node* CurrentNode(std.bl.const_iterator* self)
    {
        return (std.cd._Node*)(*(int*)self);
    }

    /// <summary>
    /// These 24-byte nodes keep an 8-byte value at offset 12, so the colour and nil bytes move to
    /// offsets 20 and 21.
    /// </summary>
    public unsafe static sbyte* NodeColor(std.cj._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 20);
    }

    public unsafe static sbyte* NodeIsNil(std.cj._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 21);
    }

    public unsafe static depman.Position** NodeKey(std.cj._Node* _Pnode)
    {
        return (depman.Position**)((nint)_Pnode + 12);
    }

    public unsafe static std.cj._Node** NodeLeft(std.cj._Node* _Pnode)
    {
        return (std.cj._Node**)_Pnode;
    }

    public unsafe static std.cj._Node** NodeParent(std.cj._Node* _Pnode)
    {
        return (std.cj._Node**)((nint)_Pnode + 4);
    }

    public unsafe static std.cj._Node** NodeRight(std.cj._Node* _Pnode)
    {
        return (std.cj._Node**)((nint)_Pnode + 8);
    }

    /// <summary>
    /// Reads the stored count at offset 8 rather than walking the nodes.
    /// </summary>
    public unsafe static uint Count(std.bp* self)
    {
        return (uint)(*(int*)((nint)self + 8));
    }

    public unsafe static std.bp.iterator* UpperBound(std.bp* self, std.bp.iterator* result, depman.Position** _Keyval)
    {
        *(int*)result = (int)UpperBoundNode(self, _Keyval);
        return result;
    }

    public unsafe static std.cj._Node** LeftMost(std.bp* self)
    {
        return (std.cj._Node**)(*(int*)((nint)self + 4));
    }

    /// <summary>
    /// The head node's right slot at offset 8 is read as the rightmost node.
    /// </summary>
    public unsafe static std.cj._Node** RightMost(std.bp* self)
    {
        return (std.cj._Node**)(*(int*)((nint)self + 4) + 8);
    }

    public unsafe static std.cj._Node** RootNode(std.bp* self)
    {
        return (std.cj._Node**)(*(int*)((nint)self + 4) + 4);
    }

    [SpecialName]
    public unsafe static std.ch* AllocatorInit(std.ch* self)
    {
        return self;
    }

    /// <summary>
    /// The count argument does not change what is freed: the whole block at _Ptr goes back through
    /// delete.
    /// </summary>
    public unsafe static void Deallocate(std.cr* self, std.cj._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// The body is empty; node memory is released only by Deallocate.
    /// </summary>
    public unsafe static void Destroy(std.cr* self, std.cj._Node* _Ptr)
    {
    }

    [SpecialName]
    public unsafe static std.bp.iterator* IteratorInit(std.bp.iterator* self, std.cj._Node* _Pnode)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    public unsafe static std.bp.iterator* Decrement(std.bp.iterator* self)
    {
        MovePrevious((std.bp.const_iterator*)self);
        return self;
    }

    public unsafe static std.ci* Deref(std.bp.const_iterator* self)
    {
        return (std.ci*)(*(int*)self + 12);
    }

    public unsafe static std.cj._Node* CurrentNode(std.bp.const_iterator* self)
    {
        return (std.cj._Node*)(*(int*)self);
    }

    /// <summary>
    /// Copies the two 4-byte pointer values, the position to offset 0 and the action chain to
    /// offset 4. The objects they point to are shared, not copied.
    /// </summary>
    [SpecialName]
    public unsafe static std.ci* PairInit(std.ci* self, depman.Position** _Val1, depman.ActionChain** _Val2)
    {
        *(int*)self = *(int*)_Val1;
        *(int*)((nint)self + 4) = *(int*)_Val2;
        return self;
    }

    [SpecialName]
    public unsafe static std.ae.iterator* IteratorInit(std.ae.iterator* self, std.ai._Node* _Pnode)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    public unsafe static std.ao* Deref(std.ae.const_iterator* self)
    {
        return (std.ao*)(*(int*)self + 12);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorEquals(std.ae.const_iterator* self, std.ae.const_iterator* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    public unsafe static std.ai._Node* CurrentNode(std.ae.const_iterator* self)
    {
        return (std.ai._Node*)(*(int*)self);
    }

    /// <summary>
    /// Zeroes the same four words as the std.bt initialiser, leaving offset 0 as it was.
    /// </summary>
    [SpecialName]
    public unsafe static std.ck* DequeInit(std.ck* self)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        return self;
    }

    /// <summary>
    /// Tests the count at offset 16; End adds that same count to the start offset.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IsEmpty(std.ck* self)
    {
        return *(int*)((nint)self + 16) == 0;
    }

    public unsafe static sbyte* NodeIsNil(std.cn._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 17);
    }

    /// <summary>
    /// These 20-byte nodes store one action chain pointer at offset 12, with colour and nil bytes
    /// at 16 and 17.
    /// </summary>
    public unsafe static depman.ActionChain** NodeValue(std.cn._Node* _Pnode)
    {
        return (depman.ActionChain**)((nint)_Pnode + 12);
    }

    public unsafe static std.cn._Node** NodeLeft(std.cn._Node* _Pnode)
    {
        return (std.cn._Node**)_Pnode;
    }

    public unsafe static std.cn._Node** NodeRight(std.cn._Node* _Pnode)
    {
        return (std.cn._Node**)((nint)_Pnode + 8);
    }

    public unsafe static std.cn._Node** LeftMost(std.bs* self)
    {
        return (std.cn._Node**)(*(int*)((nint)self + 4));
    }

    public unsafe static std.cn._Node** RootNode(std.bs* self)
    {
        return (std.cn._Node**)(*(int*)((nint)self + 4) + 4);
    }

    public unsafe static depman.ActionChain** ExtractKey(depman.ActionChain** _Val)
    {
        return _Val;
    }

    [SpecialName]
    public unsafe static std.cl* AllocatorInit(std.cl* self)
    {
        return self;
    }

    /// <summary>
    /// Orders action chain pointers by address, read as unsigned 32-bit numbers. Example:
    /// 0x80001000 sorts after 0x00401000, an order a signed comparison would reverse.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool Less(std.cm* self, depman.ActionChain** _Left, depman.ActionChain** _Right)
    {
        return (uint)(*(int*)_Left) < (uint)(*(int*)_Right);
    }

    [SpecialName]
    public unsafe static std.bs.iterator* IteratorInit(std.bs.iterator* self, std.cn._Node* _Pnode)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    public unsafe static std.bs.iterator* Decrement(std.bs.iterator* self)
    {
        MovePrevious((std.bs.const_iterator*)self);
        return self;
    }

    public unsafe static std.bs.iterator* Increment(std.bs.iterator* self)
    {
        MoveNext((std.bs.const_iterator*)self);
        return self;
    }

    public unsafe static depman.ActionChain** Deref(std.bs.const_iterator* self)
    {
        return (depman.ActionChain**)(*(int*)self + 12);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorEquals(std.bs.const_iterator* self, std.bs.const_iterator* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    public unsafe static std.cn._Node* CurrentNode(std.bs.const_iterator* self)
    {
        return (std.cn._Node*)(*(int*)self);
    }

    /// <summary>
    /// The left link is the node's first word, which is why the erase walks read the left link
    /// through offset 0.
    /// </summary>
    public unsafe static std.af._Node** NodeLeft(std.af._Node* _Pnode)
    {
        return (std.af._Node**)_Pnode;
    }

    public unsafe static std.af._Node** NodeParent(std.af._Node* _Pnode)
    {
        return (std.af._Node**)((nint)_Pnode + 4);
    }

    public unsafe static std.af._Node** NodeRight(std.af._Node* _Pnode)
    {
        return (std.af._Node**)((nint)_Pnode + 8);
    }

    /// <summary>
    /// The end iterator takes the node address at offset 4, the same address that LeftMost and
    /// RootNode start from.
    /// </summary>
    public unsafe static std.ad.iterator* End(std.ad* self, std.ad.iterator* result)
    {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }

    public unsafe static std.ad.iterator* LowerBound(std.ad* self, std.ad.iterator* result, std.WString* _Keyval)
    {
        *(int*)result = (int)LowerBoundNode(self, _Keyval);
        return result;
    }

    public unsafe static std.ad.iterator* UpperBound(std.ad* self, std.ad.iterator* result, std.WString* _Keyval)
    {
        *(int*)result = (int)UpperBoundNode(self, _Keyval);
        return result;
    }

    /// <summary>
    /// Neither argument is read, so nothing is initialised and self is returned.
    /// </summary>
    [SpecialName]
    public unsafe static std.ct* BaseInit(std.ct* self, std.bw* _Parg, std.bv* _Al)
    {
        return self;
    }

    [SpecialName]
    public unsafe static std.bv* AllocatorCopy(std.bv* self, std.bv* other)
    {
        return self;
    }

    /// <summary>
    /// Returns the node block through delete; the count does not change what is freed.
    /// </summary>
    public unsafe static void Deallocate(std.ag* self, std.af._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// The body is empty; the slot holds a plain node address.
    /// </summary>
    public unsafe static void Destroy(std.ah* self, std.af._Node** _Ptr)
    {
    }

    public unsafe static std.ai._Node** NodeLeft(std.ai._Node* _Pnode)
    {
        return (std.ai._Node**)_Pnode;
    }

    public unsafe static std.ai._Node** NodeParent(std.ai._Node* _Pnode)
    {
        return (std.ai._Node**)((nint)_Pnode + 4);
    }

    public unsafe static std.ai._Node** NodeRight(std.ai._Node* _Pnode)
    {
        return (std.ai._Node**)((nint)_Pnode + 8);
    }

    public unsafe static std.ao* NodeValue(std.ai._Node* _Pnode)
    {
        return (std.ao*)((nint)_Pnode + 12);
    }

    /// <summary>
    /// Stores the node UpperBoundNode finds for the wide-string key into the iterator slot.
    /// </summary>
    public unsafe static std.ae.iterator* UpperBound(std.ae* self, std.ae.iterator* result, std.WString* _Keyval)
    {
        *(int*)result = (int)UpperBoundNode(self, _Keyval);
        return result;
    }

    [SpecialName]
    public unsafe static std.cu* BaseInit(std.cu* self, std.bw* _Parg, std.bz* _Al)
    {
        return self;
    }

    /// <summary>
    /// The key string is the value's first member, so the value address is also the key address.
    /// </summary>
    public unsafe static std.WString* ExtractKey(std.ao* _Val)
    {
        return (std.WString*)_Val;
    }

    [SpecialName]
    public unsafe static std.bz* AllocatorCopy(std.bz* self, std.bz* other)
    {
        return self;
    }

    public unsafe static void Deallocate(std.aj* self, std.ai._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    public unsafe static void Destroy(std.ak* self, std.ai._Node** _Ptr)
    {
    }

    /// <summary>
    /// The colour byte sits at offset 16, just before the nil byte at 17 that EraseSubtree tests.
    /// </summary>
    public unsafe static sbyte* NodeColor(std.cd._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 16);
    }

    public unsafe static std.cd._Node** NodeParent(std.cd._Node* _Pnode)
    {
        return (std.cd._Node**)((nint)_Pnode + 4);
    }

    public unsafe static depman.Position** NodeKey(std.cd._Node* _Pnode)
    {
        return (depman.Position**)((nint)_Pnode + 12);
    }

    /// <summary>
    /// Returns a fixed limit that does not depend on how many elements are held.
    /// </summary>
    public unsafe static uint MaxCount(std.bl* self)
    {
        return 1073741823u;
    }

    /// <summary>
    /// The head node's right slot is read as the rightmost node.
    /// </summary>
    public unsafe static std.cd._Node** RightMost(std.bl* self)
    {
        return (std.cd._Node**)(*(int*)((nint)self + 4) + 8);
    }

    /// <summary>
    /// Returns the same address as RootNode for this container.
    /// </summary>
    public unsafe static std.cd._Node** RootNodeConst(std.bl* self)
    {
        return (std.cd._Node**)(*(int*)((nint)self + 4) + 4);
    }

    [SpecialName]
    public unsafe static std.cv* BaseInit(std.cv* self, PositionLess* _Parg, std.cb* _Al)
    {
        return self;
    }

    [SpecialName]
    public unsafe static std.cb* AllocatorCopy(std.cb* self, std.cb* other)
    {
        return self;
    }

    /// <summary>
    /// Returns a 20-byte node block through delete.
    /// </summary>
    public unsafe static void Deallocate(std.cw* self, std.cd._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    public unsafe static void Destroy(std.cx* self, std.cd._Node** _Ptr)
    {
    }

    [SpecialName]
    public unsafe static std.cf* AllocatorCopy(std.cf* self, std.cf* other)
    {
        return self;
    }

    [SpecialName]
    public unsafe static std.cg* AllocatorCopy(std.cg* self, std.cg* other)
    {
        return self;
    }

    /// <summary>
    /// Const and plain iterators store the node address the same way, so either can be cast to the
    /// other.
    /// </summary>
    [SpecialName]
    public unsafe static std.bl.const_iterator* IteratorInit(std.bl.const_iterator* self, std.cd._Node* _Pnode)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    public unsafe static std.bl.const_iterator* Decrement(std.bl.const_iterator* self)
    {
        MovePrevious(self);
        return self;
    }

    public unsafe static std.bl.const_iterator* Increment(std.bl.const_iterator* self)
    {
        MoveNext(self);
        return self;
    }

    /// <summary>
    /// Differs only by holding different node addresses; equal addresses make it false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEquals(std.bl.const_iterator* self, std.bl.const_iterator* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorEquals(std.ad.const_iterator* self, std.ad.const_iterator* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEquals(std.ad.const_iterator* self, std.ad.const_iterator* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    /// <summary>
    /// The 8-byte value at offset 12 is the pair that PairInit builds: the position pointer, then
    /// the action chain pointer.
    /// </summary>
    public unsafe static std.ci* NodeValue(std.cj._Node* _Pnode)
    {
        return (std.ci*)((nint)_Pnode + 12);
    }

    public unsafe static std.cj._Node** RootNodeConst(std.bp* self)
    {
        return (std.cj._Node**)(*(int*)((nint)self + 4) + 4);
    }

    [SpecialName]
    public unsafe static std.cy* BaseInit(std.cy* self, PositionLess* _Parg, std.ch* _Al)
    {
        return self;
    }

    /// <summary>
    /// The position pointer is the pair's first field, so its address doubles as the key address.
    /// </summary>
    public unsafe static depman.Position** ExtractKey(std.ci* _Val)
    {
        return (depman.Position**)_Val;
    }

    [SpecialName]
    public unsafe static std.ch* AllocatorCopy(std.ch* self, std.ch* other)
    {
        return self;
    }

    public unsafe static void Destroy(std.cz* self, std.cj._Node** _Ptr)
    {
    }

    /// <summary>
    /// A default iterator holds address 0 and compares equal only to another iterator holding 0.
    /// </summary>
    [SpecialName]
    public unsafe static std.bp.iterator* IteratorInit(std.bp.iterator* self)
    {
        *(int*)self = 0;
        return self;
    }

    public unsafe static std.bp.iterator* Increment(std.bp.iterator* self)
    {
        MoveNext((std.bp.const_iterator*)self);
        return self;
    }

    [SpecialName]
    public unsafe static std.bp.const_iterator* IteratorInit(std.bp.const_iterator* self, std.cj._Node* _Pnode)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    public unsafe static std.bp.const_iterator* Decrement(std.bp.const_iterator* self)
    {
        MovePrevious(self);
        return self;
    }

    [SpecialName]
    public unsafe static std.ae.const_iterator* IteratorInit(std.ae.const_iterator* self, std.ai._Node* _Pnode)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEquals(std.ae.const_iterator* self, std.ae.const_iterator* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    /// <summary>
    /// Builds an iterator from the container address and an offset equal to the start offset at 12
    /// plus the count at 16. Example: start 5 with 3 elements gives offset 8, one past the last
    /// element.
    /// </summary>
    public unsafe static std.ck.iterator* End(std.ck* self, std.ck.iterator* result)
    {
        uint offset = (uint)(*(int*)((nint)self + 16) + *(int*)((nint)self + 12));
        *(int*)result = (int)self;
        *(int*)((nint)result + 4) = (int)offset;
        return result;
    }

    [SpecialName]
    public unsafe static std.da* BaseInit(std.da* self, std.cs* _Al)
    {
        return self;
    }

    [SpecialName]
    public unsafe static std.cs* AllocatorInit(std.cs* self)
    {
        return self;
    }

    /// <summary>
    /// Returns an element block through delete without running any element destructors.
    /// </summary>
    public unsafe static void Deallocate(std.cs* self, std.bq* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Each element takes 32 bytes, and the size is computed in 32 bits: 134217727 elements need
    /// 4294967264 bytes, the largest count that does not wrap, and that count is the value MaxCount
    /// returns.
    /// </summary>
    public unsafe static std.bq* Allocate(std.cs* self, uint _Count)
    {
        return (std.bq*)@new(_Count * 32u);
    }

    /// <summary>
    /// Copies _Val into the raw slot at _Ptr through ValueCtor. The slot should come from Allocate
    /// and should not already hold a live value.
    /// </summary>
    public unsafe static void Construct(std.cs* self, std.bq* _Ptr, std.bq* _Val)
    {
        ValueCtor(_Ptr, _Val);
    }

    /// <summary>
    /// Runs the value destructor, which releases the wide string but not the 32-byte slot.
    /// </summary>
    public unsafe static void Destroy(std.cs* self, std.bq* _Ptr)
    {
        ValueDtor(_Ptr);
    }

    /// <summary>
    /// Frees an array of 4-byte pointer slots; the values those slots point to are not touched.
    /// </summary>
    public unsafe static void Deallocate(std.db* self, std.bq** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    public unsafe static void Destroy(std.db* self, std.bq** _Ptr)
    {
    }

    /// <summary>
    /// The colour byte sits at offset 16 and the nil byte at 17, as in the other 20-byte node type.
    /// </summary>
    public unsafe static sbyte* NodeColor(std.cn._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 16);
    }

    public unsafe static std.cn._Node** NodeParent(std.cn._Node* _Pnode)
    {
        return (std.cn._Node**)((nint)_Pnode + 4);
    }

    public unsafe static depman.ActionChain** NodeKey(std.cn._Node* _Pnode)
    {
        return (depman.ActionChain**)((nint)_Pnode + 12);
    }

    /// <summary>
    /// Returns a fixed limit independent of the current count.
    /// </summary>
    public unsafe static uint MaxCount(std.bs* self)
    {
        return 1073741823u;
    }

    public unsafe static std.cn._Node** RightMost(std.bs* self)
    {
        return (std.cn._Node**)(*(int*)((nint)self + 4) + 8);
    }

    [SpecialName]
    public unsafe static std.dc* BaseInit(std.dc* self, std.cm* _Parg, std.cl* _Al)
    {
        return self;
    }

    [SpecialName]
    public unsafe static std.cl* AllocatorCopy(std.cl* self, std.cl* other)
    {
        return self;
    }

    /// <summary>
    /// Returns the 20-byte node through delete.
    /// </summary>
    public unsafe static void Deallocate(std.dd* self, std.cn._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    public unsafe static void Destroy(std.de* self, std.cn._Node** _Ptr)
    {
    }

    [SpecialName]
    public unsafe static std.bs.const_iterator* IteratorInit(std.bs.const_iterator* self, std.cn._Node* _Pnode)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    public unsafe static std.bs.const_iterator* Decrement(std.bs.const_iterator* self)
    {
        MovePrevious(self);
        return self;
    }

    public unsafe static std.bs.const_iterator* Increment(std.bs.const_iterator* self)
    {
        MoveNext(self);
        return self;
    }

    /// <summary>
    /// These 48-byte nodes hold a larger value from offset 12, so the colour and nil bytes sit at
    /// offsets 44 and 45.
    /// </summary>
    public unsafe static sbyte* NodeColor(std.af._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 44);
    }

    public unsafe static sbyte* NodeIsNil(std.af._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 45);
    }

    /// <summary>
    /// Frees every node under _Rootnode, stopping at any node whose nil byte at offset 45 is set.
    /// It recurses only into the right link at offset 8 and loops down the left link at offset 0,
    /// so stack depth follows right-hand height, not node count. Example: root R with left L and
    /// right X erases X's subtree, frees R, then treats L the same way until a nil node is reached.
    /// </summary>
    public unsafe static void EraseSubtree(std.ad* self, std.af._Node* _Rootnode)
    {
        std.af._Node* current = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 45) == 0)
        {
            do
            {
                // Erases the right subtree first, while this node still holds the link to it.
                EraseSubtree(self, (std.af._Node*)(*(int*)((nint)current + 8)));
                // Reads the left link before the node is freed, because the memory cannot be read
                // after delete.
                current = (std.af._Node*)(*(int*)current);
                // Destroys the wide-string key at offset 12 before returning the block, so the
                // string's storage is released too.
                NodeDtor(_Rootnode);
                delete((void*)_Rootnode);
                _Rootnode = current;
            } while (*(sbyte*)((nint)current + 45) == 0);
        }
    }

    /// <summary>
    /// The head's left slot is read as the leftmost node, as in the other trees.
    /// </summary>
    public unsafe static std.af._Node** LeftMost(std.ad* self)
    {
        return (std.af._Node**)(*(int*)((nint)self + 4));
    }

    public unsafe static std.af._Node** RightMost(std.ad* self)
    {
        return (std.af._Node**)(*(int*)((nint)self + 4) + 8);
    }

    public unsafe static std.af._Node** RootNode(std.ad* self)
    {
        return (std.af._Node**)(*(int*)((nint)self + 4) + 4);
    }

    [SpecialName]
    public unsafe static std.df* BaseInit(std.df* self, std.bw* _Parg, std.bv* _Al)
    {
        return self;
    }

    /// <summary>
    /// This node owns a wide string, so destroying it runs NodeDtor, unlike the node types that
    /// hold only pointers.
    /// </summary>
    public unsafe static void Destroy(std.ag* self, std.af._Node* _Ptr)
    {
        NodeDtor(_Ptr);
    }

    public unsafe static sbyte* NodeColor(std.ai._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 44);
    }

    public unsafe static sbyte* NodeIsNil(std.ai._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 45);
    }

    /// <summary>
    /// Uses the same erase walk as the std.ad version, including the NodeDtor call for the
    /// wide-string key.
    /// </summary>
    public unsafe static void EraseSubtree(std.ae* self, std.ai._Node* _Rootnode)
    {
        std.ai._Node* current = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 45) == 0)
        {
            do
            {
                EraseSubtree(self, (std.ai._Node*)(*(int*)((nint)current + 8)));
                current = (std.ai._Node*)(*(int*)current);
                NodeDtor(_Rootnode);
                delete((void*)_Rootnode);
                _Rootnode = current;
            } while (*(sbyte*)((nint)current + 45) == 0);
        }
    }

    public unsafe static std.ai._Node** LeftMost(std.ae* self)
    {
        return (std.ai._Node**)(*(int*)((nint)self + 4));
    }

    public unsafe static std.ai._Node** RightMost(std.ae* self)
    {
        return (std.ai._Node**)(*(int*)((nint)self + 4) + 8);
    }

    public unsafe static std.ai._Node** RootNode(std.ae* self)
    {
        return (std.ai._Node**)(*(int*)((nint)self + 4) + 4);
    }

    public unsafe static std.ai._Node** RootNodeConst(std.ae* self)
    {
        return (std.ai._Node**)(*(int*)((nint)self + 4) + 4);
    }

    [SpecialName]
    public unsafe static std.dg* BaseInit(std.dg* self, std.bw* _Parg, std.bz* _Al)
    {
        return self;
    }

    public unsafe static void Destroy(std.aj* self, std.ai._Node* _Ptr)
    {
        NodeDtor(_Ptr);
    }

    /// <summary>
    /// Uses the same walk of recursing right and iterating left, with the nil test at offset 17 for
    /// these 20-byte nodes. The values are plain pointers, so each node is freed with delete and no
    /// destructor runs.
    /// </summary>
    public unsafe static void EraseSubtree(std.bl* self, std.cd._Node* _Rootnode)
    {
        std.cd._Node* current = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 17) == 0)
        {
            do
            {
                EraseSubtree(self, (std.cd._Node*)(*(int*)((nint)current + 8)));
                current = (std.cd._Node*)(*(int*)current);
                delete((void*)_Rootnode);
                _Rootnode = current;
            } while (*(sbyte*)((nint)current + 17) == 0);
        }
    }

    [SpecialName]
    public unsafe static std.dh* BaseInit(std.dh* self, PositionLess* _Parg, std.cb* _Al)
    {
        return self;
    }

    public unsafe static uint MaxCount(std.cb* self)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Uses 20 bytes per node, of which three links, the value pointer and two flag bytes fill 18.
    /// </summary>
    public unsafe static std.cd._Node* Allocate(std.cw* self, uint _Count)
    {
        return (std.cd._Node*)@new(_Count * 20u);
    }

    public unsafe static void Destroy(std.cw* self, std.cd._Node* _Ptr)
    {
    }

    /// <summary>
    /// Fills every field of a fresh node and always clears the nil byte, so a node made here is
    /// never the nil marker. The colour comes from _Carg.
    /// </summary>
    [SpecialName]
    public unsafe static std.cd._Node* NodeInit(std.cd._Node* self, std.cd._Node* _Larg, std.cd._Node* _Parg, std.cd._Node* _Rarg, depman.Position** _Val, sbyte _Carg)
    {
        *(int*)self = (int)_Larg;
        *(int*)((nint)self + 4) = (int)_Parg;
        *(int*)((nint)self + 8) = (int)_Rarg;
        *(int*)((nint)self + 12) = *(int*)_Val;
        *(sbyte*)((nint)self + 16) = _Carg;
        *(sbyte*)((nint)self + 17) = 0;
        return self;
    }

    [SpecialName]
    public unsafe static std.ad.iterator* IteratorInit(std.ad.iterator* self, std.af._Node* _Pnode)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    /// <summary>
    /// Moves back through the const-iterator MovePrevious, which reads only the node address.
    /// </summary>
    public unsafe static std.ad.iterator* Decrement(std.ad.iterator* self)
    {
        MovePrevious((std.ad.const_iterator*)self);
        return self;
    }

    public unsafe static std.af._Node* CurrentNode(std.ad.const_iterator* self)
    {
        return (std.af._Node*)(*(int*)self);
    }

    /// <summary>
    /// Returns a fixed limit independent of the current count.
    /// </summary>
    public unsafe static uint MaxCount(std.bp* self)
    {
        return 536870911u;
    }

    [SpecialName]
    public unsafe static std.di* BaseInit(std.di* self, PositionLess* _Parg, std.ch* _Al)
    {
        return self;
    }

    /// <summary>
    /// Const iterators also start at address 0 when built with no node.
    /// </summary>
    [SpecialName]
    public unsafe static std.bp.const_iterator* IteratorInit(std.bp.const_iterator* self)
    {
        *(int*)self = 0;
        return self;
    }

    public unsafe static std.bp.const_iterator* Increment(std.bp.const_iterator* self)
    {
        MoveNext(self);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEquals(std.bp.const_iterator* self, std.bp.const_iterator* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    public unsafe static std.ae.iterator* Decrement(std.ae.iterator* self)
    {
        MovePrevious((std.ae.const_iterator*)self);
        return self;
    }

    /// <summary>
    /// Returns the same limit as MaxCount for std.cs, which Allocate's 32-byte element size stays
    /// within.
    /// </summary>
    public unsafe static uint MaxCount(std.ck* self)
    {
        return 134217727u;
    }

    [SpecialName]
    public unsafe static std.dk* BaseInit(std.dk* self, std.cs* _Al)
    {
        return self;
    }

    [SpecialName]
    public unsafe static std.cs* AllocatorCopy(std.cs* self, std.cs* other)
    {
        return self;
    }

    /// <summary>
    /// Allocates _Count 4-byte pointer slots; the shift by 2 multiplies by 4, so 10 slots request
    /// 40 bytes.
    /// </summary>
    public unsafe static std.bq** Allocate(std.db* self, uint _Count)
    {
        return (std.bq**)@new(_Count << 2);
    }

    [SpecialName]
    public unsafe static std.dl* BaseInit(std.dl* self, std.cm* _Parg, std.cl* _Al)
    {
        return self;
    }

    public unsafe static uint MaxCount(std.cl* self)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Uses the same 20-byte node size as Allocate for std.cw.
    /// </summary>
    public unsafe static std.cn._Node* Allocate(std.dd* self, uint _Count)
    {
        return (std.cn._Node*)@new(_Count * 20u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEquals(std.bs.const_iterator* self, std.bs.const_iterator* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    /// <summary>
    /// The iterator keeps the container address and a logical offset, and reaching an element needs
    /// both, unlike the node-address iterators.
    /// </summary>
    [SpecialName]
    public unsafe static std.ck.iterator* IteratorInit(std.ck.iterator* self, uint _Off, std.ck* _Pdeque)
    {
        *(int*)self = (int)_Pdeque;
        *(int*)((nint)self + 4) = (int)_Off;
        return self;
    }

    /// <summary>
    /// Subtracts from the stored offset without a range check; callers keep the result within the
    /// container.
    /// </summary>
    public unsafe static std.ck.iterator* Retreat(std.ck.iterator* self, int _Off)
    {
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) - _Off;
        return self;
    }

    /// <summary>
    /// Uses the same field order as the Position node initialiser, with the nil byte always
    /// cleared.
    /// </summary>
    [SpecialName]
    public unsafe static std.cn._Node* NodeInit(std.cn._Node* self, std.cn._Node* _Larg, std.cn._Node* _Parg, std.cn._Node* _Rarg, depman.ActionChain** _Val, sbyte _Carg)
    {
        *(int*)self = (int)_Larg;
        *(int*)((nint)self + 4) = (int)_Parg;
        *(int*)((nint)self + 8) = (int)_Rarg;
        *(int*)((nint)self + 12) = *(int*)_Val;
        *(sbyte*)((nint)self + 16) = _Carg;
        *(sbyte*)((nint)self + 17) = 0;
        return self;
    }

    /// <summary>
    /// The wide-string key starts at offset 12, ahead of the rest of the value that ends before the
    /// colour byte at 44.
    /// </summary>
    public unsafe static std.WString* NodeKey(std.af._Node* _Pnode)
    {
        return (std.WString*)((nint)_Pnode + 12);
    }

    public unsafe static std.af._Node** RootNodeConst(std.ad* self)
    {
        return (std.af._Node**)(*(int*)((nint)self + 4) + 4);
    }

    [SpecialName]
    public unsafe static std.af* BaseInit(std.af* self, std.bw* _Parg, std.bv* _Al)
    {
        return self;
    }

    /// <summary>
    /// Uses 48 bytes per node, which places the colour and nil bytes at offsets 44 and 45.
    /// </summary>
    public unsafe static std.af._Node* Allocate(std.ag* self, uint _Count)
    {
        return (std.af._Node*)@new(_Count * 48u);
    }

    /// <summary>
    /// Stores one node pointer into the slot; a null _Ptr is skipped instead of written.
    /// </summary>
    public unsafe static void Construct(std.ah* self, std.af._Node** _Ptr, std.af._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    [SpecialName]
    public unsafe static std.ai* BaseInit(std.ai* self, std.bw* _Parg, std.bz* _Al)
    {
        return self;
    }

    public unsafe static std.ai._Node* Allocate(std.aj* self, uint _Count)
    {
        return (std.ai._Node*)@new(_Count * 48u);
    }

    public unsafe static void Construct(std.ak* self, std.ai._Node** _Ptr, std.ai._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    [SpecialName]
    public unsafe static std.cd* BaseInit(std.cd* self, PositionLess* _Parg, std.cb* _Al)
    {
        return self;
    }

    public unsafe static void Construct(std.cx* self, std.cd._Node** _Ptr, std.cd._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    [SpecialName]
    public unsafe static std.ad.const_iterator* IteratorInit(std.ad.const_iterator* self, std.af._Node* _Pnode)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    public unsafe static std.ad.const_iterator* Decrement(std.ad.const_iterator* self)
    {
        MovePrevious(self);
        return self;
    }

    /// <summary>
    /// Uses the same erase walk, with the nil byte at offset 21 for 24-byte nodes and no per-node
    /// destructor.
    /// </summary>
    public unsafe static void EraseSubtree(std.bp* self, std.cj._Node* _Rootnode)
    {
        std.cj._Node* current = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 21) == 0)
        {
            do
            {
                EraseSubtree(self, (std.cj._Node*)(*(int*)((nint)current + 8)));
                current = (std.cj._Node*)(*(int*)current);
                delete((void*)_Rootnode);
                _Rootnode = current;
            } while (*(sbyte*)((nint)current + 21) == 0);
        }
    }

    [SpecialName]
    public unsafe static std.cj* BaseInit(std.cj* self, PositionLess* _Parg, std.ch* _Al)
    {
        return self;
    }

    public unsafe static uint MaxCount(std.ch* self)
    {
        return 536870911u;
    }

    /// <summary>
    /// Uses 24 bytes per node: three links, the 8-byte pair and two flag bytes fill 22 of them.
    /// </summary>
    public unsafe static std.cj._Node* Allocate(std.cr* self, uint _Count)
    {
        return (std.cj._Node*)@new(_Count * 24u);
    }

    public unsafe static void Construct(std.cz* self, std.cj._Node** _Ptr, std.cj._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    public unsafe static std.ae.const_iterator* Decrement(std.ae.const_iterator* self)
    {
        MovePrevious(self);
        return self;
    }

    public unsafe static uint MaxCount(std.cs* self)
    {
        return 134217727u;
    }

    /// <summary>
    /// Uses the same erase walk as the other 20-byte trees, testing the nil byte at offset 17.
    /// </summary>
    public unsafe static void EraseSubtree(std.bs* self, std.cn._Node* _Rootnode)
    {
        std.cn._Node* current = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 17) == 0)
        {
            do
            {
                EraseSubtree(self, (std.cn._Node*)(*(int*)((nint)current + 8)));
                current = (std.cn._Node*)(*(int*)current);
                delete((void*)_Rootnode);
                _Rootnode = current;
            } while (*(sbyte*)((nint)current + 17) == 0);
        }
    }

    [SpecialName]
    public unsafe static std.cn* BaseInit(std.cn* self, std.cm* _Parg, std.cl* _Al)
    {
        return self;
    }

    public unsafe static void Destroy(std.dd* self, std.cn._Node* _Ptr)
    {
    }

    public unsafe static void Construct(std.de* self, std.cn._Node** _Ptr, std.cn._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    /// <summary>
    /// Adds _Off to the offset at 4; a negative _Off moves backwards, the same effect Retreat has
    /// with a positive value.
    /// </summary>
    public unsafe static std.ck.iterator* Advance(std.ck.iterator* self, int _Off)
    {
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + _Off;
        return self;
    }

    [SpecialName]
    public unsafe static std.ck.const_iterator* IteratorInit(std.ck.const_iterator* self, uint _Off, std.ck* _Pdeque)
    {
        *(int*)self = (int)_Pdeque;
        *(int*)((nint)self + 4) = (int)_Off;
        return self;
    }

    /// <summary>
    /// The std.an value begins at offset 12 with its wide-string key, as ExtractKey shows.
    /// </summary>
    public unsafe static std.an* NodeValue(std.af._Node* _Pnode)
    {
        return (std.an*)((nint)_Pnode + 12);
    }

    /// <summary>
    /// The comparer passed by value is not stored, and self is returned unchanged.
    /// </summary>
    [SpecialName]
    public unsafe static std.dn* BaseInit(std.dn* self, std.bw _Parg)
    {
        return self;
    }

    public unsafe static std.WString* ExtractKey(std.an* _Val)
    {
        return (std.WString*)_Val;
    }

    [SpecialName]
    public unsafe static std.dp* BaseInit(std.dp* self, std.bw _Parg)
    {
        return self;
    }

    [SpecialName]
    public unsafe static std.dq* BaseInit(std.dq* self, PositionLess _Parg)
    {
        return self;
    }

    [SpecialName]
    public unsafe static std.dr* BaseInit(std.dr* self, PositionLess _Parg)
    {
        return self;
    }

    [SpecialName]
    public unsafe static std.ds* BaseInit(std.ds* self, std.cm _Parg)
    {
        return self;
    }

    /// <summary>
    /// Uses the same ordering key as Less for PositionLess: the double at offset 48, ascending.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool Less(depman.PositionNode* a, depman.PositionNode* m)
    {
        return *(double*)((nint)a + 48) < *(double*)((nint)m + 48);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEquals(std.bl.iterator* _Left, std.bl.iterator* _Right)
    {
        return *(int*)_Left != *(int*)_Right;
    }

    /// <summary>
    /// Writes v into the slot that FindOrInsert returns for k and hands v back. Storing twice under
    /// one key leaves only the later pointer in the slot; the earlier object is not touched.
    /// </summary>
    public unsafe static std.bm* StoreInMap(std.bm* v, std.WString* k, std.g* m)
    {
        *(int*)FindOrInsert(m, k) = (int)v;
        return v;
    }

    public unsafe static std.bo* StoreInMap(std.bo* v, std.WString* k, std.i* m)
    {
        *(int*)FindOrInsert(m, k) = (int)v;
        return v;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEquals(std.bp.iterator* _Left, std.bp.iterator* _Right)
    {
        return *(int*)_Left != *(int*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEquals(std.ae.iterator* _Left, std.ae.iterator* _Right)
    {
        return *(int*)_Left != *(int*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEquals(std.bs.iterator* _Left, std.bs.iterator* _Right)
    {
        return *(int*)_Left != *(int*)_Right;
    }

    /// <summary>
    /// Supplies a default bidirectional tag so that the four-argument overload is chosen; the
    /// result goes to *_Off.
    /// </summary>
    public unsafe static void Distance(std.ad.iterator _First, std.ad.iterator _Last, uint* _Off)
    {
        std.bidirectional_iterator_tag tag = default(std.bidirectional_iterator_tag);
        Distance(_First, _Last, _Off, tag);
    }

    public unsafe static void Distance(std.ae.iterator _First, std.ae.iterator _Last, uint* _Off)
    {
        std.bidirectional_iterator_tag tag = default(std.bidirectional_iterator_tag);
        Distance(_First, _Last, _Off, tag);
    }

    public unsafe static void Distance(std.bl.iterator _First, std.bl.iterator _Last, uint* _Off)
    {
        std.bidirectional_iterator_tag tag = default(std.bidirectional_iterator_tag);
        Distance(_First, _Last, _Off, tag);
    }

    /// <summary>
    /// There is nothing to run, since the node's value is two plain pointers.
    /// </summary>
    public unsafe static void DestroyObject(std.cj._Node* _Ptr)
    {
    }

    public unsafe static void DestroyObject(std.af._Node** _Ptr)
    {
    }

    public unsafe static void DestroyObject(std.ai._Node** _Ptr)
    {
    }

    public unsafe static void DestroyObject(std.cd._Node** _Ptr)
    {
    }

    public unsafe static void DestroyObject(std.cj._Node** _Ptr)
    {
    }

    /// <summary>
    /// Supplies the scalar-pointer tag so that the memmove-based overload is chosen.
    /// </summary>
    public unsafe static std.bq** MoveRange(std.bq** _First, std.bq** _Last, std.bq** _Dest, std.db* _Al)
    {
        std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
        return MoveRange(_First, _Last, _Dest, _Al, tag);
    }

    /// <summary>
    /// Supplies the scalar-pointer tag so that the tagged fill loop is chosen.
    /// </summary>
    public unsafe static void FillRange(std.bq** _First, uint _Count, std.bq** _Val, std.db* _Al)
    {
        std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
        FillRange(_First, _Count, _Val, _Al, tag);
    }

    /// <summary>
    /// The body is empty, so the pointer slots in the range are left as they are.
    /// </summary>
    public unsafe static void DestroyRange(std.bq** _First, std.bq** _Last, std.db* _Al)
    {
    }

    /// <summary>
    /// Uses the same 32-bytes-per-element sizing as Allocate for std.cs.
    /// </summary>
    public unsafe static std.bq* AllocateBlock(uint _Count, std.bq* hint)
    {
        return (std.bq*)@new(_Count * 32u);
    }

    /// <summary>
    /// Releases the value's wide string through ValueDtor but leaves the slot allocated.
    /// </summary>
    public unsafe static void DestroyObject(std.bq* _Ptr)
    {
        ValueDtor(_Ptr);
    }

    public unsafe static void DestroyObject(std.bq** _Ptr)
    {
    }

    public unsafe static void DestroyObject(std.cn._Node** _Ptr)
    {
    }

    [SpecialName]
    public unsafe static std.ah* AllocatorCopy(std.ah* self, std.bv* other)
    {
        return self;
    }

    public unsafe static void DestroyObject(std.af._Node* _Ptr)
    {
        NodeDtor(_Ptr);
    }

    [SpecialName]
    public unsafe static std.ak* AllocatorCopy(std.ak* self, std.bz* other)
    {
        return self;
    }

    public unsafe static void DestroyObject(std.ai._Node* _Ptr)
    {
        NodeDtor(_Ptr);
    }

    [SpecialName]
    public unsafe static std.cx* AllocatorCopy(std.cx* self, std.cb* other)
    {
        return self;
    }

    /// <summary>
    /// Requests 20 bytes per node, matching Allocate for std.cw.
    /// </summary>
    public unsafe static std.cd._Node* AllocateBlock(uint _Count, std.cd._Node* hint)
    {
        return (std.cd._Node*)@new(_Count * 20u);
    }

    public unsafe static void DestroyObject(std.cd._Node* _Ptr)
    {
    }

    [SpecialName]
    public unsafe static std.cz* AllocatorCopy(std.cz* self, std.ch* other)
    {
        return self;
    }

    [SpecialName]
    public unsafe static std.db* AllocatorCopy(std.db* self, std.cs* other)
    {
        return self;
    }

    /// <summary>
    /// Requests 4 bytes per pointer slot, computed with a shift by 2.
    /// </summary>
    public unsafe static std.bq** AllocateBlock(uint _Count, std.bq** hint)
    {
        return (std.bq**)@new(_Count << 2);
    }

    [SpecialName]
    public unsafe static std.de* AllocatorCopy(std.de* self, std.cl* other)
    {
        return self;
    }

    public unsafe static std.cn._Node* AllocateBlock(uint _Count, std.cn._Node* hint)
    {
        return (std.cn._Node*)@new(_Count * 20u);
    }

    [SpecialName]
    public unsafe static std.ag* AllocatorCopy(std.ag* self, std.bv* other)
    {
        return self;
    }

    public unsafe static std.af._Node* AllocateBlock(uint _Count, std.af._Node* hint)
    {
        return (std.af._Node*)@new(_Count * 48u);
    }

    /// <summary>
    /// Writes one node pointer into the slot, skipping a null target slot.
    /// </summary>
    public unsafe static void ConstructObject(std.af._Node** _Ptr, std.af._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    [SpecialName]
    public unsafe static std.aj* AllocatorCopy(std.aj* self, std.bz* other)
    {
        return self;
    }

    public unsafe static std.ai._Node* AllocateBlock(uint _Count, std.ai._Node* hint)
    {
        return (std.ai._Node*)@new(_Count * 48u);
    }

    public unsafe static void ConstructObject(std.ai._Node** _Ptr, std.ai._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    [SpecialName]
    public unsafe static std.cw* AllocatorCopy(std.cw* self, std.cb* other)
    {
        return self;
    }

    public unsafe static void ConstructObject(std.cd._Node** _Ptr, std.cd._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    [SpecialName]
    public unsafe static std.cr* AllocatorCopy(std.cr* self, std.ch* other)
    {
        return self;
    }

    public unsafe static std.cj._Node* AllocateBlock(uint _Count, std.cj._Node* hint)
    {
        return (std.cj._Node*)@new(_Count * 24u);
    }

    public unsafe static void ConstructObject(std.cj._Node** _Ptr, std.cj._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    [SpecialName]
    public unsafe static std.dd* AllocatorCopy(std.dd* self, std.cl* other)
    {
        return self;
    }

    public unsafe static void DestroyObject(std.cn._Node* _Ptr)
    {
    }

    public unsafe static void ConstructObject(std.cn._Node** _Ptr, std.cn._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    /// <summary>
    /// ValueDtor always runs, and the 32-byte block is freed only when bit 0 of flags is set.
    /// </summary>
    public unsafe static void* DeletingDtor(std.bq* self, uint flags)
    {
        ValueDtor(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return (void*)self;
    }

    /// <summary>
    /// NodeDtor releases the key string, while the node memory itself is freed only when bit 0 of
    /// flags is set.
    /// </summary>
    public unsafe static void* DeletingDtor(std.af._Node* self, uint flags)
    {
        NodeDtor(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return (void*)self;
    }

    public unsafe static void* DeletingDtor(std.ai._Node* self, uint flags)
    {
        NodeDtor(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return (void*)self;
    }

    /// <summary>
    /// Only the wide string at offset 12 is destroyed; the links and flag bytes need no cleanup,
    /// and the node memory stays allocated.
    /// </summary>
    public unsafe static void NodeDtor(std.af._Node* self)
    {
        WStringDtor((std.WString*)((nint)self + 12));
    }

    public unsafe static void NodeDtor(std.ai._Node* self)
    {
        WStringDtor((std.WString*)((nint)self + 12));
    }

    /// <summary>
    /// The key string is the pair's first member, so destroying the pair means destroying the
    /// string at offset 0.
    /// </summary>
    public unsafe static void PairDtor(std.an* self)
    {
        WStringDtor((std.WString*)self);
    }

    public unsafe static void PairDtor(std.ao* self)
    {
        WStringDtor((std.WString*)self);
    }

    /// <summary>
    /// Returns the address of the value at offset 12 of the current node.
    /// </summary>
    public unsafe static std.an* Deref(std.ad.iterator* self)
    {
        return (std.an*)(*(int*)self + 12);
    }

    public unsafe static std.an* Deref(std.ad.const_iterator* self)
    {
        return (std.an*)(*(int*)self + 12);
    }

    /// <summary>
    /// Reads the count at offset 8 without walking the tree.
    /// </summary>
    public unsafe static uint Count(std.ad* self)
    {
        return (uint)(*(int*)((nint)self + 8));
    }

    public unsafe static uint Count(std.ae* self)
    {
        return (uint)(*(int*)((nint)self + 8));
    }

    /// <summary>
    /// Starts the iterator at address 0, which matches no real node.
    /// </summary>
    [SpecialName]
    public unsafe static std.ad.iterator* IteratorInit(std.ad.iterator* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Delegates to the const-iterator MoveNext, since both kinds hold just the node address.
    /// </summary>
    public unsafe static std.ad.iterator* Increment(std.ad.iterator* self)
    {
        MoveNext((std.ad.const_iterator*)self);
        return self;
    }

    [SpecialName]
    public unsafe static std.ae.iterator* IteratorInit(std.ae.iterator* self)
    {
        *(int*)self = 0;
        return self;
    }

    public unsafe static std.ae.iterator* Increment(std.ae.iterator* self)
    {
        MoveNext((std.ae.const_iterator*)self);
        return self;
    }

    /// <summary>
    /// Returns a fixed limit independent of the current count.
    /// </summary>
    public unsafe static uint MaxCount(std.ad* self)
    {
        return 134217727u;
    }

    public unsafe static uint MaxCount(std.ae* self)
    {
        return 134217727u;
    }

    [SpecialName]
    public unsafe static std.ad.const_iterator* IteratorInit(std.ad.const_iterator* self)
    {
        *(int*)self = 0;
        return self;
    }

    public unsafe static std.ad.const_iterator* Increment(std.ad.const_iterator* self)
    {
        MoveNext(self);
        return self;
    }

    [SpecialName]
    public unsafe static std.ae.const_iterator* IteratorInit(std.ae.const_iterator* self)
    {
        *(int*)self = 0;
        return self;
    }

    public unsafe static std.ae.const_iterator* Increment(std.ae.const_iterator* self)
    {
        MoveNext(self);
        return self;
    }

    public unsafe static uint MaxCount(std.bv* self)
    {
        return 134217727u;
    }

    public unsafe static uint MaxCount(std.bz* self)
    {
        return 134217727u;
    }

    /// <summary>
    /// Returns the tag it was given; which overload was chosen, by iterator type, is what matters.
    /// </summary>
    public unsafe static std.bidirectional_iterator_tag* IteratorCategory(std.bidirectional_iterator_tag* self, std.ad.iterator* iterator)
    {
        return self;
    }

    public unsafe static std.bidirectional_iterator_tag* IteratorCategory(std.bidirectional_iterator_tag* self, std.ae.iterator* iterator)
    {
        return self;
    }

    public unsafe static std.bidirectional_iterator_tag* IteratorCategory(std.bidirectional_iterator_tag* self, std.bl.iterator* iterator)
    {
        return self;
    }

    /// <summary>
    /// Plain pointer slots get the scalar-pointer tag, which routes MoveRange and FillRange to the
    /// overloads that take it.
    /// </summary>
    public unsafe static std._Scalar_ptr_iterator_tag IteratorCategory(std.bq** first, std.bq** second)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Copies the pointer slots in [_First, _Last) to _Dest with memmove, so overlapping ranges
    /// come out right, and returns the address just past the last written slot. Example: a 12-byte
    /// span holds 3 slots, 12 bytes are moved, and the result is _Dest plus 12.
    /// </summary>
    public unsafe static std.bq** MoveRange(std.bq** _First, std.bq** _Last, std.bq** _Dest, std.db* allocator, std._Scalar_ptr_iterator_tag tag)
    {
        // Dividing by 4 and multiplying back drops any partial slot at the end, so a 14-byte span
        // still moves 12 bytes.
        uint byteCount = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        // memmove returns its destination, so adding the byte count gives the end of the copied
        // range.
        return (std.bq**)((nint)memmove((void*)_Dest, (void*)_First, byteCount) + (int)byteCount);
    }

    /// <summary>
    /// Writes the pointer in *_Val into _Count consecutive 4-byte slots starting at _First.
    /// </summary>
    public unsafe static void FillRange(std.bq** _First, uint _Count, std.bq** _Val, std.db* allocator, std._Scalar_ptr_iterator_tag tag)
    {
        std.bq** current = _First;
        // The guard is needed because the loop tests only after writing: with _Count 0, remaining
        // would drop from 0 to 4294967295 and the writes would continue.
        if (0u < _Count)
        {
            uint remaining = _Count;
            do
            {
                *(int*)current = *(int*)_Val;
                current = (std.bq**)((nint)current + 4);
                remaining = remaining - 1u;
            } while (remaining > 0u);
        }
    }

    public unsafe static void DestroyRange(std.bq** _First, std.bq** _Last, std.db* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Performs the same fill as the tagged overload, advancing the parameter itself, which is a
    /// copy and leaves the caller's pointer unchanged.
    /// </summary>
    public unsafe static void FillRange(std.bq** _First, uint _Count, std.bq** _Val)
    {
        if (0u < _Count)
        {
            uint remaining = _Count;
            do
            {
                *(int*)_First = *(int*)_Val;
                _First = (std.bq**)((nint)_First + 4);
                remaining = remaining - 1u;
            } while (remaining > 0u);
        }
    }

    /// <summary>
    /// Placement delete: the storage belongs to whoever supplied it, so nothing is released.
    /// </summary>
    public unsafe static void delete(void* pointer, void* place)
    {
    }

    /// <summary>
    /// Placement new: no memory is requested, and the given address is returned for construction in
    /// place whatever size says.
    /// </summary>
    public unsafe static void* @new(uint size, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Exchanges two bytes through a temporary; passing the same address twice leaves the byte
    /// unchanged.
    /// </summary>
    public unsafe static void Swap(sbyte* _Left, sbyte* _Right)
    {
        sbyte saved = *_Left;
        *_Left = *_Right;
        *_Right = saved;
    }

    /// <summary>
    /// Follows the same pattern as the other deleting destructors: TreeDtor always, delete only
    /// when bit 0 of flags is set.
    /// </summary>
    public unsafe static void* DeletingDtor(std.NodeToPositionMap* self, uint flags)
    {
        TreeDtor(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return (void*)self;
    }

    public unsafe static void* DeletingDtor(std.PositionToNodeMap* self, uint flags)
    {
        TreeDtor(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return (void*)self;
    }

    /// <summary>
    /// The list keeps its first node at offset 4 and its last at offset 8, and nodes link forward
    /// through offset 44 and back through offset 40.
    /// </summary>
    public unsafe static depman.PositionNode* First(depman.PositionVector* list)
    {
        return (depman.PositionNode*)(*(int*)((nint)list + 4));
    }

    public unsafe static depman.PositionNode* Last(depman.PositionVector* list)
    {
        return (depman.PositionNode*)(*(int*)((nint)list + 8));
    }

    /// <summary>
    /// Counts by walking the forward links from the first node to a null link, so the cost grows
    /// with the list. Example: three linked nodes give 3, and an empty list, whose first pointer is
    /// null, gives 0 without entering the loop.
    /// </summary>
    public unsafe static uint Count(depman.PositionVector* list)
    {
        uint count = 0u;
        depman.PositionNode* current = (depman.PositionNode*)(*(int*)((nint)list + 4));
        if (current != null)
        {
            do
            {
                current = (depman.PositionNode*)(*(int*)((nint)current + 44));
                count = count + 1u;
            } while (current != null);
        }

        return count;
    }

    /// <summary>
    /// The end iterator holds the head node address from offset 4.
    /// </summary>
    public unsafe static std.ea.iterator* End(std.ea* self, std.ea.iterator* result)
    {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }

    public unsafe static std.dz.iterator* End(std.dz* self, std.dz.iterator* result)
    {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }

    public unsafe static std.ej* Deref(std.dz.iterator* self)
    {
        return (std.ej*)(*(int*)self + 12);
    }

    public unsafe static std.ef* Deref(std.ea.iterator* self)
    {
        return (std.ef*)(*(int*)self + 12);
    }

    /// <summary>
    /// Returns null after the last node, which ends the walk in Count.
    /// </summary>
    public unsafe static depman.PositionNode* Next(depman.PositionNode* item)
    {
        return (depman.PositionNode*)(*(int*)((nint)item + 44));
    }

    /// <summary>
    /// The key is an int at offset 12, the first field of the int and position pair.
    /// </summary>
    public unsafe static int* NodeKey(std.em._Node* _Pnode)
    {
        return (int*)((nint)_Pnode + 12);
    }

    public unsafe static std.ea.iterator* LowerBound(std.ea* self, std.ea.iterator* result, int* _Keyval)
    {
        *(int*)result = (int)LowerBoundNode(self, _Keyval);
        return result;
    }

    [SpecialName]
    public unsafe static std.ed* AllocatorInit(std.ed* self)
    {
        return self;
    }

    /// <summary>
    /// Orders int keys with signed comparison, so -1 sorts before 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool Less(std.ee* self, int* _Left, int* _Right)
    {
        return *_Left < *_Right;
    }

    /// <summary>
    /// The key is the position pointer at offset 12, the first field of the position and int pair.
    /// </summary>
    public unsafe static depman.Position** NodeKey(std.eo._Node* _Pnode)
    {
        return (depman.Position**)((nint)_Pnode + 12);
    }

    public unsafe static std.dz.iterator* LowerBound(std.dz* self, std.dz.iterator* result, depman.Position** _Keyval)
    {
        *(int*)result = (int)LowerBoundNode(self, _Keyval);
        return result;
    }

    [SpecialName]
    public unsafe static std.eh* AllocatorInit(std.eh* self)
    {
        return self;
    }

    /// <summary>
    /// Compares the position addresses as signed 32-bit integers, so an address at or above
    /// 0x80000000 reads as negative and sorts before lower ones. The order is still consistent, so
    /// lookups keyed by it agree with insertions.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool Less(PointerLess* comparer, depman.Position** left, depman.Position** right)
    {
        return *(int*)left < *(int*)right;
    }

    [SpecialName]
    public unsafe static std.dz.iterator* IteratorInit(std.dz.iterator* self, std.eo._Node* _Pnode)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    public unsafe static std.ej* Deref(std.dz.const_iterator* self)
    {
        return (std.ej*)(*(int*)self + 12);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorEquals(std.dz.const_iterator* self, std.dz.const_iterator* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    public unsafe static std.eo._Node* CurrentNode(std.dz.const_iterator* self)
    {
        return (std.eo._Node*)(*(int*)self);
    }

    /// <summary>
    /// Builds a position-then-int pair, with the position pointer at offset 0 and the int at offset
    /// 4; the std.ef pair stores the same two fields in the opposite order.
    /// </summary>
    [SpecialName]
    public unsafe static std.ej* PairInit(std.ej* self, depman.Position** _Val1, int* _Val2)
    {
        *(int*)self = *(int*)_Val1;
        *(int*)((nint)self + 4) = *_Val2;
        return self;
    }

    [SpecialName]
    public unsafe static std.ea.iterator* IteratorInit(std.ea.iterator* self, std.em._Node* _Pnode)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    public unsafe static std.ef* Deref(std.ea.const_iterator* self)
    {
        return (std.ef*)(*(int*)self + 12);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorEquals(std.ea.const_iterator* self, std.ea.const_iterator* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    public unsafe static std.em._Node* CurrentNode(std.ea.const_iterator* self)
    {
        return (std.em._Node*)(*(int*)self);
    }

    /// <summary>
    /// Puts the int first at offset 0 and the position pointer at offset 4, so the int serves as
    /// the key.
    /// </summary>
    [SpecialName]
    public unsafe static std.ef* PairInit(std.ef* self, int* _Val1, depman.Position** _Val2)
    {
        *(int*)self = *_Val1;
        *(int*)((nint)self + 4) = *(int*)_Val2;
        return self;
    }

    [SpecialName]
    public unsafe static std.ec* AllocatorCopy(std.ec* self, std.ec* other)
    {
        return self;
    }

    /// <summary>
    /// These 24-byte nodes keep their nil byte at offset 21, after the 8-byte pair.
    /// </summary>
    public unsafe static sbyte* NodeIsNil(std.em._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 21);
    }

    public unsafe static std.em._Node** NodeLeft(std.em._Node* _Pnode)
    {
        return (std.em._Node**)_Pnode;
    }

    public unsafe static std.em._Node** NodeParent(std.em._Node* _Pnode)
    {
        return (std.em._Node**)((nint)_Pnode + 4);
    }

    public unsafe static std.em._Node** NodeRight(std.em._Node* _Pnode)
    {
        return (std.em._Node**)((nint)_Pnode + 8);
    }

    public unsafe static std.ef* NodeValue(std.em._Node* _Pnode)
    {
        return (std.ef*)((nint)_Pnode + 12);
    }

    /// <summary>
    /// Reads the stored count at offset 8.
    /// </summary>
    public unsafe static uint Count(std.ea* self)
    {
        return (uint)(*(int*)((nint)self + 8));
    }

    public unsafe static std.ea.iterator* UpperBound(std.ea* self, std.ea.iterator* result, int* _Keyval)
    {
        *(int*)result = (int)UpperBoundNode(self, _Keyval);
        return result;
    }

    public unsafe static std.em._Node** RightMost(std.ea* self)
    {
        return (std.em._Node**)(*(int*)((nint)self + 4) + 8);
    }

    [SpecialName]
    public unsafe static std.eq* BaseInit(std.eq* self, std.ee* _Parg, std.ed* _Al)
    {
        return self;
    }

    /// <summary>
    /// The int key is the pair's first field, so the pair address is the key address.
    /// </summary>
    public unsafe static int* ExtractKey(std.ef* _Val)
    {
        return (int*)_Val;
    }

    [SpecialName]
    public unsafe static std.ed* AllocatorCopy(std.ed* self, std.ed* other)
    {
        return self;
    }

    /// <summary>
    /// Returns the 24-byte node through delete.
    /// </summary>
    public unsafe static void Deallocate(std.er* self, std.em._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    public unsafe static void Destroy(std.es* self, std.em._Node** _Ptr)
    {
    }

    public unsafe static sbyte* NodeIsNil(std.eo._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 21);
    }

    public unsafe static std.eo._Node** NodeLeft(std.eo._Node* _Pnode)
    {
        return (std.eo._Node**)_Pnode;
    }

    public unsafe static std.eo._Node** NodeParent(std.eo._Node* _Pnode)
    {
        return (std.eo._Node**)((nint)_Pnode + 4);
    }

    public unsafe static std.eo._Node** NodeRight(std.eo._Node* _Pnode)
    {
        return (std.eo._Node**)((nint)_Pnode + 8);
    }

    public unsafe static std.ej* NodeValue(std.eo._Node* _Pnode)
    {
        return (std.ej*)((nint)_Pnode + 12);
    }

    public unsafe static uint Count(std.dz* self)
    {
        return (uint)(*(int*)((nint)self + 8));
    }

    public unsafe static std.dz.iterator* UpperBound(std.dz* self, std.dz.iterator* result, depman.Position** _Keyval)
    {
        *(int*)result = (int)UpperBoundNode(self, _Keyval);
        return result;
    }

    public unsafe static std.eo._Node** RightMost(std.dz* self)
    {
        return (std.eo._Node**)(*(int*)((nint)self + 4) + 8);
    }

    [SpecialName]
    public unsafe static std.et* BaseInit(std.et* self, PointerLess* _Parg, std.eh* _Al)
    {
        return self;
    }

    /// <summary>
    /// The position pointer is the pair's first field, so it serves as the key.
    /// </summary>
    public unsafe static depman.Position** ExtractKey(std.ej* _Val)
    {
        return (depman.Position**)_Val;
    }

    [SpecialName]
    public unsafe static std.eh* AllocatorCopy(std.eh* self, std.eh* other)
    {
        return self;
    }

    public unsafe static void Deallocate(std.eu* self, std.eo._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    public unsafe static void Destroy(std.ev* self, std.eo._Node** _Ptr)
    {
    }

    /// <summary>
    /// A default iterator holds address 0.
    /// </summary>
    [SpecialName]
    public unsafe static std.dz.iterator* IteratorInit(std.dz.iterator* self)
    {
        *(int*)self = 0;
        return self;
    }

    public unsafe static std.dz.iterator* Decrement(std.dz.iterator* self)
    {
        MovePrevious((std.dz.const_iterator*)self);
        return self;
    }

    public unsafe static std.dz.iterator* Increment(std.dz.iterator* self)
    {
        MoveNext((std.dz.const_iterator*)self);
        return self;
    }

    [SpecialName]
    public unsafe static std.dz.const_iterator* IteratorInit(std.dz.const_iterator* self, std.eo._Node* _Pnode)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEquals(std.dz.const_iterator* self, std.dz.const_iterator* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    [SpecialName]
    public unsafe static std.ea.iterator* IteratorInit(std.ea.iterator* self)
    {
        *(int*)self = 0;
        return self;
    }

    public unsafe static std.ea.iterator* Decrement(std.ea.iterator* self)
    {
        MovePrevious((std.ea.const_iterator*)self);
        return self;
    }

    public unsafe static std.ea.iterator* Increment(std.ea.iterator* self)
    {
        MoveNext((std.ea.const_iterator*)self);
        return self;
    }

    [SpecialName]
    public unsafe static std.ea.const_iterator* IteratorInit(std.ea.const_iterator* self, std.em._Node* _Pnode)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEquals(std.ea.const_iterator* self, std.ea.const_iterator* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    public unsafe static sbyte* NodeColor(std.em._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 20);
    }

    /// <summary>
    /// Returns a fixed limit independent of the current count.
    /// </summary>
    public unsafe static uint MaxCount(std.ea* self)
    {
        return 536870911u;
    }

    /// <summary>
    /// Uses the same erase walk as the other trees, with the nil byte at offset 21; the values are
    /// an int and a pointer, so nodes are freed without a destructor.
    /// </summary>
    public unsafe static void EraseSubtree(std.ea* self, std.em._Node* _Rootnode)
    {
        std.em._Node* current = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 21) == 0)
        {
            do
            {
                EraseSubtree(self, (std.em._Node*)(*(int*)((nint)current + 8)));
                current = (std.em._Node*)(*(int*)current);
                delete((void*)_Rootnode);
                _Rootnode = current;
            } while (*(sbyte*)((nint)current + 21) == 0);
        }
    }

    public unsafe static std.em._Node** LeftMost(std.ea* self)
    {
        return (std.em._Node**)(*(int*)((nint)self + 4));
    }

    public unsafe static std.em._Node** RootNode(std.ea* self)
    {
        return (std.em._Node**)(*(int*)((nint)self + 4) + 4);
    }

    public unsafe static std.em._Node** RootNodeConst(std.ea* self)
    {
        return (std.em._Node**)(*(int*)((nint)self + 4) + 4);
    }

    [SpecialName]
    public unsafe static std.ew* BaseInit(std.ew* self, std.ee* _Parg, std.ed* _Al)
    {
        return self;
    }

    public unsafe static void Destroy(std.er* self, std.em._Node* _Ptr)
    {
    }

    public unsafe static sbyte* NodeColor(std.eo._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 20);
    }

    public unsafe static uint MaxCount(std.dz* self)
    {
        return 536870911u;
    }

    /// <summary>
    /// Uses the same erase walk with the nil test at offset 21 and no per-node destructor.
    /// </summary>
    public unsafe static void EraseSubtree(std.dz* self, std.eo._Node* _Rootnode)
    {
        std.eo._Node* current = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 21) == 0)
        {
            do
            {
                EraseSubtree(self, (std.eo._Node*)(*(int*)((nint)current + 8)));
                current = (std.eo._Node*)(*(int*)current);
                delete((void*)_Rootnode);
                _Rootnode = current;
            } while (*(sbyte*)((nint)current + 21) == 0);
        }
    }

    public unsafe static std.eo._Node** LeftMost(std.dz* self)
    {
        return (std.eo._Node**)(*(int*)((nint)self + 4));
    }

    public unsafe static std.eo._Node** RootNode(std.dz* self)
    {
        return (std.eo._Node**)(*(int*)((nint)self + 4) + 4);
    }

    public unsafe static std.eo._Node** RootNodeConst(std.dz* self)
    {
        return (std.eo._Node**)(*(int*)((nint)self + 4) + 4);
    }

    [SpecialName]
    public unsafe static std.ex* BaseInit(std.ex* self, PointerLess* _Parg, std.eh* _Al)
    {
        return self;
    }

    public unsafe static void Destroy(std.eu* self, std.eo._Node* _Ptr)
    {
    }

    [SpecialName]
    public unsafe static std.dz.const_iterator* IteratorInit(std.dz.const_iterator* self)
    {
        *(int*)self = 0;
        return self;
    }

    public unsafe static std.dz.const_iterator* Decrement(std.dz.const_iterator* self)
    {
        MovePrevious(self);
        return self;
    }

    public unsafe static std.dz.const_iterator* Increment(std.dz.const_iterator* self)
    {
        MoveNext(self);
        return self;
    }

    [SpecialName]
    public unsafe static std.ea.const_iterator* IteratorInit(std.ea.const_iterator* self)
    {
        *(int*)self = 0;
        return self;
    }

    public unsafe static std.ea.const_iterator* Decrement(std.ea.const_iterator* self)
    {
        MovePrevious(self);
        return self;
    }

    public unsafe static std.ea.const_iterator* Increment(std.ea.const_iterator* self)
    {
        MoveNext(self);
        return self;
    }

    [SpecialName]
    public unsafe static std.em* BaseInit(std.em* self, std.ee* _Parg, std.ed* _Al)
    {
        return self;
    }

    public unsafe static uint MaxCount(std.ed* self)
    {
        return 536870911u;
    }

    /// <summary>
    /// Uses 24 bytes per node: three links, the 8-byte pair and two flag bytes fill 22.
    /// </summary>
    public unsafe static std.em._Node* Allocate(std.er* self, uint _Count)
    {
        return (std.em._Node*)@new(_Count * 24u);
    }

    public unsafe static void Construct(std.es* self, std.em._Node** _Ptr, std.em._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    [SpecialName]
    public unsafe static std.eo* BaseInit(std.eo* self, PointerLess* _Parg, std.eh* _Al)
    {
        return self;
    }

    public unsafe static uint MaxCount(std.eh* self)
    {
        return 536870911u;
    }

    public unsafe static std.eo._Node* Allocate(std.eu* self, uint _Count)
    {
        return (std.eo._Node*)@new(_Count * 24u);
    }

    public unsafe static void Construct(std.ev* self, std.eo._Node** _Ptr, std.eo._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    /// <summary>
    /// The comparer passed by value is not stored, and self is returned.
    /// </summary>
    [SpecialName]
    public unsafe static std.ey* BaseInit(std.ey* self, std.ee _Parg)
    {
        return self;
    }

    [SpecialName]
    public unsafe static std.ez* BaseInit(std.ez* self, PointerLess _Parg)
    {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEquals(std.dz.iterator* _Left, std.dz.iterator* _Right)
    {
        return *(int*)_Left != *(int*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEquals(std.ea.iterator* _Left, std.ea.iterator* _Right)
    {
        return *(int*)_Left != *(int*)_Right;
    }

    /// <summary>
    /// Supplies a default bidirectional tag so that the tagged overload computes the distance into
    /// *_Off.
    /// </summary>
    public unsafe static void Distance(std.ea.iterator _First, std.ea.iterator _Last, uint* _Off)
    {
        std.bidirectional_iterator_tag tag = default(std.bidirectional_iterator_tag);
        Distance(_First, _Last, _Off, tag);
    }

    public unsafe static void Distance(std.dz.iterator _First, std.dz.iterator _Last, uint* _Off)
    {
        std.bidirectional_iterator_tag tag = default(std.bidirectional_iterator_tag);
        Distance(_First, _Last, _Off, tag);
    }

    public unsafe static void DestroyObject(std.em._Node** _Ptr)
    {
    }

    public unsafe static void DestroyObject(std.eo._Node** _Ptr)
    {
    }

    [SpecialName]
    public unsafe static std.es* AllocatorCopy(std.es* self, std.ed* other)
    {
        return self;
    }

    public unsafe static void DestroyObject(std.em._Node* _Ptr)
    {
    }

    [SpecialName]
    public unsafe static std.ev* AllocatorCopy(std.ev* self, std.eh* other)
    {
        return self;
    }

    public unsafe static void DestroyObject(std.eo._Node* _Ptr)
    {
    }

    [SpecialName]
    public unsafe static std.er* AllocatorCopy(std.er* self, std.ed* other)
    {
        return self;
    }

    public unsafe static std.em._Node* AllocateBlock(uint _Count, std.em._Node* hint)
    {
        return (std.em._Node*)@new(_Count * 24u);
    }

    public unsafe static void ConstructObject(std.em._Node** _Ptr, std.em._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    [SpecialName]
    public unsafe static std.eu* AllocatorCopy(std.eu* self, std.eh* other)
    {
        return self;
    }

    public unsafe static std.eo._Node* AllocateBlock(uint _Count, std.eo._Node* hint)
    {
        return (std.eo._Node*)@new(_Count * 24u);
    }

    public unsafe static void ConstructObject(std.eo._Node** _Ptr, std.eo._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    /// <summary>
    /// Returns the given tag unchanged; the overload chosen by iterator type is what carries the
    /// category.
    /// </summary>
    public unsafe static std.bidirectional_iterator_tag* IteratorCategory(std.bidirectional_iterator_tag* self, std.ea.iterator* iterator)
    {
        return self;
    }

    public unsafe static std.bidirectional_iterator_tag* IteratorCategory(std.bidirectional_iterator_tag* self, std.dz.iterator* iterator)
    {
        return self;
    }

    /// <summary>
    /// Records the bounds [first, last) as two addresses, with last exclusive, as the subtraction
    /// in RangeLength shows.
    /// </summary>
    [SpecialName]
    public unsafe static CharRange* RangeInit(CharRange* self, sbyte* first, sbyte* last)
    {
        *(int*)self = (int)first;
        *(int*)((nint)self + 4) = (int)last;
        return self;
    }

    /// <summary>
    /// A string const iterator is read as a bare character address in its first slot.
    /// </summary>
    public unsafe static sbyte* IteratorPointer(std.String.const_iterator* self)
    {
        return (sbyte*)(*(int*)self);
    }

    public unsafe static sbyte* RangeBegin(CharRange* self)
    {
        return (sbyte*)(*(int*)self);
    }

    /// <summary>
    /// The length in bytes is last minus first, so a range from 0x1000 to 0x1005 holds 5
    /// characters. Callers keep first at or before last, since a negative difference would read as
    /// a huge unsigned value.
    /// </summary>
    public unsafe static uint RangeLength(CharRange* self)
    {
        return (uint)(*(int*)((nint)self + 4) - *(int*)self);
    }

    /// <summary>
    /// The sentry's status is the byte at offset 4, and any non-zero value counts as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool SentryOk(std.fi.sentry* self)
    {
        return *(byte*)((nint)self + 4) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool SentryOk(std.fj.sentry* self)
    {
        return *(byte*)((nint)self + 4) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool SentryOk(std.fg.sentry* self)
    {
        return *(byte*)((nint)self + 4) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool SentryOk(std.fh.sentry* self)
    {
        return *(byte*)((nint)self + 4) != 0;
    }

    [SpecialName]
    public unsafe static std.gh* AllocatorCopy(std.gh* self, std.gh* other)
    {
        return self;
    }

    /// <summary>
    /// Replaces the position's action chain at offset 20. An old chain first has its definitions
    /// withdrawn through PositionUpdateDefs with false, then is destroyed, freed and cleared. A
    /// non-null action then gets a fresh 36-byte chain built from the manager at offset 4 and the
    /// position at offset 12 at depth 0, whose definitions are passed on with true. Passing null
    /// only removes, and bInvalidate reaches both PositionUpdateDefs calls.
    /// </summary>
    public unsafe static void PositionSetAction(depman.PositionBase* self, depman.Action action, [MarshalAs(UnmanagedType.U1)] bool bInvalidate)
    {
        uint current = (uint)(*(int*)((nint)self + 20));
        if (current != 0u)
        {
            // Definitions are taken from the old chain while it is still alive, because they
            // cannot be read once it is freed.
            PositionUpdateDefs(self, ActionChainGetDefs((depman.ActionChain*)current), false, bInvalidate);
            // The field is read again after PositionUpdateDefs, so the chain stored there at this
            // point is the one destroyed.
            depman.ActionChain* old = (depman.ActionChain*)(*(int*)((nint)self + 20));
            if (old != null)
            {
                ActionChainDtor(old);
                delete((void*)old);
            }

            *(int*)((nint)self + 20) = 0;
        }

        if (action != null)
        {
            depman.ActionChain* chain;
            // 36 bytes covers every chain field read elsewhere, the last being the 4-byte depth at
            // offset 32.
            depman.ActionChain* memory = (depman.ActionChain*)@new(36u);
            // The flag lets the finally block tell a finished constructor from one that threw, so
            // the memory is freed only when ActionChainCtor fails. In that case offset 20 stays
            // null, because the old chain was already cleared.
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    chain = ActionChainCtor(memory, *(int*)((nint)self + 4), *(int*)((nint)self + 12), action, 0u);
                    constructed = true;
                }
                else
                {
                    // A failed allocation leaves chain null, and that null is what gets stored at
                    // offset 20.
                    chain = null;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)memory);
                }
            }

            *(int*)((nint)self + 20) = (int)chain;
            // The chain is stored before PositionUpdateDefs runs, so anything reading offset 20
            // during that call finds the new chain.
            PositionUpdateDefs(self, ActionChainGetDefs(chain), true, bInvalidate);
        }
    }

    /// <summary>
    /// Byte 32 gates the notices sent by BeginComputing, EndComputing, NotifyReady and
    /// NotifyInvalid, and the computing counter keeps counting while it is off.
    /// </summary>
    public unsafe static void PositionSetNotifying(depman.PositionBase* self, [MarshalAs(UnmanagedType.U1)] bool enabled)
    {
        *(bool*)((nint)self + 32) = enabled;
    }

    /// <summary>
    /// Byte 33 decides whether PositionGetValues may answer from the cache when force is false.
    /// </summary>
    public unsafe static void PositionSetCaching(depman.PositionBase* self, [MarshalAs(UnmanagedType.U1)] bool enabled)
    {
        *(bool*)((nint)self + 33) = enabled;
    }

    /// <summary>
    /// Gives null when there is no chain, and otherwise whatever ActionChainGetCached returns,
    /// which may also be null.
    /// </summary>
    public unsafe static System.Collections.IDictionary PositionGetCached(depman.PositionBase* self)
    {
        uint chain = (uint)(*(int*)((nint)self + 20));
        if (chain != 0u)
        {
            return ActionChainGetCached((depman.ActionChain*)chain);
        }

        return null;
    }

    /// <summary>
    /// Chooses between cached and fresh values. With a chain present, the cache is used only when
    /// force is false and caching at byte 33 is on; otherwise ActionChainGetValues is called.
    /// Example: force false with caching on reads the cache and gets null if any link needs a
    /// check, while force true always takes the fresh path. No chain gives null.
    /// </summary>
    public unsafe static System.Collections.IDictionary PositionGetValues(depman.PositionBase* self, [MarshalAs(UnmanagedType.U1)] bool force)
    {
        System.Collections.IDictionary values = null;
        uint chain = (uint)(*(int*)((nint)self + 20));
        if (chain != 0u)
        {
            if (!force && *(byte*)((nint)self + 33) != 0)
            {
                values = ActionChainGetCached((depman.ActionChain*)chain);
            }
            else
            {
                values = ActionChainGetValues((depman.ActionChain*)chain);
            }
        }

        return values;
    }

    /// <summary>
    /// Does nothing without a chain; otherwise it resets the first link whose depth is at least
    /// depth.
    /// </summary>
    public unsafe static void PositionResetFromDepth(depman.PositionBase* self, int depth)
    {
        uint chain = (uint)(*(int*)((nint)self + 20));
        if (chain != 0u)
        {
            ActionChainResetFromDepth((depman.ActionChain*)chain, depth);
        }
    }

    /// <summary>
    /// Gives null without a chain, and otherwise asks the first link's action for its definitions.
    /// </summary>
    public unsafe static System.Collections.ICollection PositionGetDefs(depman.PositionBase* self)
    {
        uint chain = (uint)(*(int*)((nint)self + 20));
        if (chain != 0u)
        {
            return ActionChainGetDefs((depman.ActionChain*)chain);
        }

        return null;
    }

    /// <summary>
    /// Writes the chain's description into the caller's string and returns that same pointer.
    /// </summary>
    public unsafe static std.String* PositionDescribe(depman.PositionBase* self, std.String* result)
    {
        ActionChainDescribe((depman.ActionChain*)(*(int*)((nint)self + 20)), result);
        return result;
    }

    /// <summary>
    /// The environment handle at offset 24 is the one PositionInit retargets to a PositionalEnv.
    /// </summary>
    public unsafe static depman.Environment PositionGetEnvironment(depman.PositionBase* self)
    {
        GCHandle environmentHandle = (GCHandle)new IntPtr(*(int*)((nint)self + 24));
        return (depman.Environment)environmentHandle.Target;
    }

    /// <summary>
    /// Adds one computing level to the counter at offset 28 and notifies only on the outermost
    /// entry. The listener gets NODE_COMPUTING when the counter is 0 before the increment,
    /// notifying is on and a listener is set. Example: two nested calls move the counter from 0 to
    /// 1 to 2 and notify once.
    /// </summary>
    public unsafe static void BeginComputing(depman.PositionBase* self)
    {
        if (*(byte*)((nint)self + 32) != 0)
        {
            // The listener root is embedded at offset 8, so its handle is read from that slot.
            NotifyRoot* notifyRoot = (NotifyRoot*)((nint)self + 8);
            GCHandle notifyHandle = (GCHandle)new IntPtr(*(int*)notifyRoot);
            // The counter test comes before the increment, which is what limits the notice to the
            // first call.
            if (notifyHandle.Target != null && *(int*)((nint)self + 28) == 0)
            {
                // The int at offset 16 goes to the listener together with the status.
                NotifyRootValue(notifyRoot).Invoke(*(int*)((nint)self + 16), depman.Status.NODE_COMPUTING);
            }
        }

        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) + 1;
    }

    /// <summary>
    /// Undoes one BeginComputing level and sends NODE_NOT_COMPUTING only when the counter reaches
    /// 0. Continuing the example, going from 2 to 1 sends nothing and from 1 to 0 sends the notice.
    /// The decrement happens even with notifying off, so the counts stay balanced if the flag
    /// changes between the paired calls.
    /// </summary>
    public unsafe static void EndComputing(depman.PositionBase* self)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) - 1;
        if (*(byte*)((nint)self + 32) != 0)
        {
            NotifyRoot* notifyRoot = (NotifyRoot*)((nint)self + 8);
            GCHandle notifyHandle = (GCHandle)new IntPtr(*(int*)notifyRoot);
            if (notifyHandle.Target != null && *(int*)((nint)self + 28) == 0)
            {
                NotifyRootValue(notifyRoot).Invoke(*(int*)((nint)self + 16), depman.Status.NODE_NOT_COMPUTING);
            }
        }
    }

    /// <summary>
    /// Unlike the computing notices, this ignores the counter and fires whenever notifying is on
    /// and a listener is set.
    /// </summary>
    public unsafe static void NotifyReady(depman.PositionBase* self)
    {
        if (*(byte*)((nint)self + 32) != 0)
        {
            GCHandle notifyHandle = (GCHandle)new IntPtr(*(int*)((nint)self + 8));
            if (notifyHandle.Target != null)
            {
                GCHandle invokeHandle = (GCHandle)new IntPtr(*(int*)((nint)self + 8));
                ((depman.Notify)invokeHandle.Target).Invoke(*(int*)((nint)self + 16), depman.Status.NODE_READY);
            }
        }
    }

    /// <summary>
    /// Makes the same checks as NotifyReady and sends NODE_INVALID instead.
    /// </summary>
    public unsafe static void NotifyInvalid(depman.PositionBase* self)
    {
        if (*(byte*)((nint)self + 32) != 0)
        {
            GCHandle notifyHandle = (GCHandle)new IntPtr(*(int*)((nint)self + 8));
            if (notifyHandle.Target != null)
            {
                GCHandle invokeHandle = (GCHandle)new IntPtr(*(int*)((nint)self + 8));
                ((depman.Notify)invokeHandle.Target).Invoke(*(int*)((nint)self + 16), depman.Status.NODE_INVALID);
            }
        }
    }

    /// <summary>
    /// Sets up a position in place. It records the manager, puts a new PositionalEnv and the
    /// listener into the handles already at offsets 24 and 8, stores the position pointer and the
    /// int h, and starts with no chain, a zero counter, notifying on and caching off. Both handles
    /// must already exist, as made by EnvironmentRootCtor and NotifyRootCtor, and offset 20 is
    /// cleared without ActionChainDtor, so this is for a newly built object.
    /// </summary>
    public unsafe static void PositionInit(depman.PositionBase* self, depman.DepManager* d, depman.Notify n, depman.Position* p, int h)
    {
        *(int*)((nint)self + 4) = (int)d;
        depman.PositionalEnv environment = new depman.PositionalEnv(d, p);
        // The handle is retargeted rather than allocated, so the previous target is no longer held
        // through it.
        GCHandle environmentHandle = (GCHandle)new IntPtr(*(int*)((nint)self + 24));
        environmentHandle.Target = environment;
        GCHandle notifyHandle = (GCHandle)new IntPtr(*(int*)((nint)self + 8));
        notifyHandle.Target = n;
        *(int*)((nint)self + 12) = (int)p;
        *(int*)((nint)self + 16) = h;
        *(int*)((nint)self + 20) = 0;
        *(int*)((nint)self + 28) = 0;
        *(sbyte*)((nint)self + 32) = 1;
        *(sbyte*)((nint)self + 33) = 0;
    }

    /// <summary>
    /// Frees the handle made by NotifyRootCtor and zeroes the slot. Converting that zero back with
    /// GCHandle throws InvalidOperationException, so no notification may run afterwards.
    /// </summary>
    public unsafe static void NotifyRootDtor(NotifyRoot* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Retargets the existing handle. Null clears the listener, which BeginComputing, EndComputing
    /// and the Notify methods then treat as absent.
    /// </summary>
    public unsafe static NotifyRoot* NotifyRootAssign(NotifyRoot* self, depman.Notify t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Target = t;
        return self;
    }

    public unsafe static depman.Notify NotifyRootArrow(NotifyRoot* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        return (depman.Notify)handle.Target;
    }

    /// <summary>
    /// Returns the same target as NotifyRootArrow, which may be null.
    /// </summary>
    public unsafe static depman.Notify NotifyRootValue(NotifyRoot* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        return (depman.Notify)handle.Target;
    }

    /// <summary>
    /// Frees the environment handle and zeroes the slot, after which EnvironmentRootGet and
    /// PositionGetEnvironment must not be used.
    /// </summary>
    public unsafe static void EnvironmentRootDtor(EnvironmentRoot* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();
        *(int*)self = 0;
    }

    public unsafe static EnvironmentRoot* EnvironmentRootAssign(EnvironmentRoot* self, depman.Environment t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Target = t;
        return self;
    }

    public unsafe static depman.Environment EnvironmentRootGet(EnvironmentRoot* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        return (depman.Environment)handle.Target;
    }

    /// <summary>
    /// Reads the backward link at offset 40, which is null before the first node.
    /// </summary>
    public unsafe static depman.PositionNode* Previous(depman.PositionNode* item)
    {
        return (depman.PositionNode*)(*(int*)((nint)item + 40));
    }

    /// <summary>
    /// Allocates a handle with no target, so a listener can later be set without another
    /// allocation; the handle lives until NotifyRootDtor.
    /// </summary>
    [SpecialName]
    public unsafe static NotifyRoot* NotifyRootCtor(NotifyRoot* self)
    {
        GCHandle handle = GCHandle.Alloc((object)null);
        IntPtr pointer = (IntPtr)handle;
        *(int*)self = pointer.ToInt32();
        return self;
    }

    /// <summary>
    /// Starts with the same empty handle as NotifyRootCtor, and PositionInit later sets its target.
    /// </summary>
    [SpecialName]
    public unsafe static EnvironmentRoot* EnvironmentRootCtor(EnvironmentRoot* self)
    {
        GCHandle handle = GCHandle.Alloc((object)null);
        IntPtr pointer = (IntPtr)handle;
        *(int*)self = pointer.ToInt32();
        return self;
    }
}
