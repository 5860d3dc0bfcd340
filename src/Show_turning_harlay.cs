/// <summary>
/// The harley's lean, the same as the heavy's.
/// </summary>
public class Show_turning_harlay : Show_turning_heavy {
}
