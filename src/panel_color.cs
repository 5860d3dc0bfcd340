using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tints the boost and slow-motion panel: half see-through while a motion lasts, hidden after.
/// </summary>
public class panel_color : MonoBehaviour {

	public void assign_color(Color color){
		color.a = GetComponent<Image> ().color.a;
		GetComponent<Image> ().color = color;
	}

	public void lock_transparent(){
		set_alpha (0.5f);
	}

	public void make_transparent(){
		set_alpha (0);
	}

	void set_alpha(float alpha){
		Color color = GetComponent<Image> ().color;
		color.a = alpha;
		GetComponent<Image> ().color = color;
	}
}
