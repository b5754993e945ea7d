/// <summary>
/// The ARTarget of the endless scenes; ZombieController stops its waves once it is reached.
/// </summary>
public class ARTargetPoint : TargetPoint {
}
