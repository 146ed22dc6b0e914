/// <summary>
/// Chooses how ShowDialog treats open dialogs: close the newest one first, or skip if any is open.
/// </summary>
public enum DialogShow
{
    REPLACE_CURRENT,
    DONT_SHOW_IF_OTHERS_SHOWING
}
