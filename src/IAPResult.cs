/// <summary>
/// Plain purchase result holding order, player id and state strings.
/// </summary>
public class IAPResult
{
    public string order;
    public string player_id;
    public string state;
}
