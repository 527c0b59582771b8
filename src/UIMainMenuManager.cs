using UVs.Enums;

/// <summary>
/// The main menu scene's views; opens ViewMain at start and passes coin changes to the views that
/// show coins.
/// </summary>
public class UIMainMenuManager : UIManagerBase
{
    public static UIMainMenuManager Instance;

    protected override void Awake()
    {
        base.Awake();
        Instance = this;
    }

    protected override void Start()
    {
        base.Start();
        ViewMain view = GetView(ViewType.Main) as ViewMain;
        view.Show();
        OnCoinAmountChanged();
    }

    public override void OnCoinAmountChanged()
    {
        ViewMain main = GetView(ViewType.Main) as ViewMain;
        if (main && main.IsVisible())
        {
            main.RefreshCoin();
        }
        ViewPayment payment = GetView(ViewType.Payment) as ViewPayment;
        if (payment)
        {
            payment.OnCoinChanged(Player.Instance.Coin);
        }
    }
}
