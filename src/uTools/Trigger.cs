/*
 * Pointer events that can trigger an action, numbered 0 to 4.
 */
namespace uTools {
    public enum Trigger {
        OnPointerEnter = 0,
        OnPointerDown = 1,
        OnPointerClick = 2,
        OnPointerUp = 3,
        OnPointerExit = 4,
    }
}
