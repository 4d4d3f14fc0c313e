/*
 * Byte-backed modes for the FPS counter: disabled, background or normal.
 */
namespace CodeStage.AdvancedFPSCounter
{
    public enum AFPSCounterOperationMode : byte
    {
        Disabled = 0,
        Background = 1,
        Normal = 2
    }
}
