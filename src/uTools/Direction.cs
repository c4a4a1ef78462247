/*
 * Tween play direction, where -1, 0 and 1 mean reverse, toggle and forward.
 */
namespace uTools {
    public enum Direction {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }
}
