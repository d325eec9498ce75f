/*
 * Objects that have a UserButton component can and must employ this IFace
 */
public interface IButtonClickCallback {
    /// <summary>
    /// Invoked when the button is clicked and holds the response logic.
    /// </summary>
    void onButtonClick();
}
