/// <summary>
/// The coin balance. After a credit, Old is the balance before, change the balance after and Add
/// the amount, so CurrencyBallance can count the label up.
/// </summary>
public static class CurrencyController
{
    public static string RUBY = "ruby";

    public static int Old, change, Add;

    public static event System.Action onBalanceChanged;

    public static int GetBalance()
    {
        return CPlayerPrefs.GetInt(RUBY, 0);
    }

    public static void CreditBalance(int value)
    {
        Old = GetBalance();
        change = Old + value;
        Add = value;
        CPlayerPrefs.SetInt(RUBY, change);
        if (onBalanceChanged != null)
        {
            onBalanceChanged();
        }
    }
}
