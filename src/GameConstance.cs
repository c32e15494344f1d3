/// <summary>
/// Holds two fixed distance limits, one for the controller and one for the arm.
/// </summary>
public class GameConstance
{
    public const float maxControllerDis = 70;
    public const float maxArmDis = 110;
}
