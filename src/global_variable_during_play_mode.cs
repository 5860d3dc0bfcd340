/// <summary>
/// The statics that live through one run of a level.
/// </summary>
public class global_variable_during_play_mode {

	public static void reset(){
		set_forward_if_crossed_by_player.vehicle_crossed = 0;
	}
}
