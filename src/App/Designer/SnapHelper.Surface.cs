using App.Export;

namespace App.Designer
{
    public static partial class SnapHelper
    {
        /// <summary>
        /// With no drawing tool chosen the active surface itself handles the canvas input.
        /// </summary>
        internal static IInteractionHandler PointerTool => GetActiveSurface();
    }
}
