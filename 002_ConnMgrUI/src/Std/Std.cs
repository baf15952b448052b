using Microsoft.VisualC;
using System.Runtime.CompilerServices;
namespace Std
{
	[DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
	internal struct NativeFrame
	{
		/// <summary>
		/// Delegates to Module1.dnz; both pointers must reference live instances.
		/// </summary>
		[SpecialName]
		public unsafe static void Assign(NativeFrame* target, NativeFrame* source)
		{
			Module1.dnz(target, source);
		}
	}
	[DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
	internal struct NativeSlot
	{
		[SpecialName]
		public unsafe static void Assign(NativeSlot* target, NativeSlot* source)
		{
			Module1.egw(target, source);
		}
	}
}
