namespace AllegroDescriptionEditor.Enums
{
    /// <summary>
    /// Values start at 1, so default(ChosenSection) matches no member.
    /// </summary>
    public enum ChosenSection
    {
        OnlyText = 1,
        OnlyComboBox = 2,
        TextAndComboBox = 3,
        ComboBoxAndText = 4,
        ComboBoxAndComboBox = 5,
        TextAndText = 6
    }
}
