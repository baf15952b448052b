using Xunit;
public class Smoke { [Fact] public unsafe void Str() { Std.NativeStringBuffer b; b.chars = System.IntPtr.Zero; b.length = 0; fixed (char* c = "abc") Module1.AssignNativeString(&b, c); Assert.Equal("abc", Module1.GetNativeString(&b)); } }
