/*
 * Payment screen that opens through ShowView and writes the coin, crystal and gem amounts passed
 * to its change methods into its three labels with plain ToString formatting.
 */
using UnityEngine;
using UVs.Enums;

public class ViewPayment : ViewBase
{
    public UILabel Coin;
    public UILabel Crystal;
    public UILabel Gems;

    #region implements
    public override ViewType TypeDefine
    {
        get { return ViewType.Payment; }
    }
    #endregion

    public void Show()
    {
        ShowView();
    }
    public void OnPay6yuan()
    {

    }

    public void OnPay30yuan()
    {
    }

    public void OnPay98yuan()
    {
    }

    public void OnPay198yuan()
    {
    }


    public void OnPay328yuan()
    {
    }

    public void OnPay628yuan()
    {
    }

    /// <summary>
    /// Each change method overwrites its label with the value it receives; nothing here reads
    /// Player values.
    /// </summary>
    public void OnCoinChanged(int coin)
    {
        Coin.text = coin.ToString();
    }

    public void OnCrystalChanged(int crystal)
    {
        Crystal.text = crystal.ToString();
    }

    public void OnGemsChanged(int gems)
    {
        Gems.text = gems.ToString();
    }
}
