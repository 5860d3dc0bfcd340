using UnityEngine;

/// <summary>
/// Level screen: level 1 is always open, level N once "level_N" is 1; a lock shows on the others.
/// </summary>
public class level_selection : MonoBehaviour {

	public GameObject level_selection_cat;
	public GameObject prev_bg;
	public GameObject[] locks;

	private bool initializer;

	private void start()
	{
		level_selection_cat.SetActive (true);
		// locks[i] belongs to level i + 1.
		for (int i = 0; i < locks.Length; i++)
			locks [i].SetActive (!level_open (i + 1));
	}

	void Update()
	{
		if (!initializer) {
			initializer = true;
			start ();
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			back ();
		}
	}

	bool level_open(int n)
	{
		return n == 1 || PlayerPrefs.GetInt ("level_" + n, 0) == 1;
	}

	public void play_level(int n)
	{
		if (level_open (n))
			Application.LoadLevel ("level_" + n);
	}

	public void back()
	{
		initializer = false;
		level_selection_cat.SetActive (false);
		gameObject.SetActive (false);
		prev_bg.SetActive (true);
	}
}
