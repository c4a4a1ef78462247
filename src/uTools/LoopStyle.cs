/*
 * How a tween repeats: once, in a loop, or back and forth.
 */
namespace uTools {
    public enum LoopStyle {
        Once = 0,
        Loop = 1,
        PingPong = 2,
    }
}
