/// <summary>
/// Its int value indexes DialogController.baseDialogs, so member order must match that array.
/// </summary>
public enum DialogType
{
    Win,
    Settings,
    Shop,
    SlotMachine
}
