/// <summary>
/// Plain mutable data holder with two public integers, one boolean, and no logic.
/// </summary>
public class ExpCard
{
    public int type;

    public int exp;

    public bool isSelect;
}
