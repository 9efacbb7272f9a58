namespace PropertyGridExtensions
{
    /// <summary>
    /// Notifies that the grid property <paramref name="uniqueName"/> changed; <paramref name="sender"/> carries the new value.
    /// </summary>
    internal delegate void ValueChangedHandler(object sender, string uniqueName);
}
