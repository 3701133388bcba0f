namespace AllegroDescriptionEditor.Enums
{
    /// <summary>
    /// Close is the default value: the section window was closed without a choice.
    /// </summary>
    public enum ChosenSection
    {
        Close = 0,
        OnlyText = 1,
        OnlyComboBox = 2,
        TextAndComboBox = 3,
        ComboBoxAndText = 4,
        ComboBoxAndComboBox = 5,
        TextAndText = 6
    }
}
