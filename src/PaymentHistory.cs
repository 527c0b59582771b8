/// <summary>
/// How many times one kind of purchase was paid.
/// </summary>
public class PaymentHistory : SerializeAble
{
    public MsgMoney.ChargeType Type;
    public int Times;
}
