/*
 * Two structs laid out as native types, whose static Assign methods pass the target and source
 * pointers to the matching Module1 assign routine.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
namespace Std
{
	[DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
	internal struct NativeFrame
	{
		/// <summary>
		/// Delegates to Module1.AssignNativeFrame; both pointers must reference live instances.
		/// </summary>
		[SpecialName]
		public unsafe static void Assign(NativeFrame* target, NativeFrame* source)
		{
			Module1.AssignNativeFrame(target, source);
		}
	}
	[DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
	internal struct NativeSlot
	{
		[SpecialName]
		public unsafe static void Assign(NativeSlot* target, NativeSlot* source)
		{
			// Follows the same contract as NativeFrame.Assign, calling Module1.AssignNativeSlot
			// instead.
			Module1.AssignNativeSlot(target, source);
		}
	}
}
