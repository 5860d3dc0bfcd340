/*
 * Small builders that both scene classes import with using static: each makes one GameObject
 * through obj, adds one component and sets its fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the scenes are made of: objects, buttons, texts, images, clips and blank placeholder art.
/// </summary>
public static class scene_parts
{
	public static GameObject obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var o = new GameObject (name) { tag = tag };
		o.transform.parent = parent == null ? null : parent.transform;
		// An object made inactive here keeps itself and its children out of Find and
		// FindObjectsOfType until something activates it.
		o.SetActive (active);
		return o;
	}

	public static Button button (string name, GameObject parent, Action click, bool active = true)
	{
		var b = obj (name, parent, active).AddComponent<Button> ();
		b.onClick = click;
		return b;
	}

	public static Text text (string name, GameObject parent, string value = "", bool active = true)
	{
		var t = obj (name, parent, active).AddComponent<Text> ();
		t.text = value;
		return t;
	}

	public static Image image (string name, GameObject parent, bool filled = false)
	{
		var i = obj (name, parent).AddComponent<Image> ();
		i.type = filled ? Image.Type.Filled : Image.Type.Simple;
		return i;
	}

	public static Animation clips (GameObject o, params object[] names_and_lengths)
	{
		var a = o.AddComponent<Animation> ();
		// Arguments come in name, length pairs, such as "death", 2, "dangle", 1. Convert.ToSingle
		// takes ints and floats alike, and an odd count runs past the end of the array.
		for (int i = 0; i < names_and_lengths.Length; i += 2)
			a.AddClip ((string)names_and_lengths [i], Convert.ToSingle (names_and_lengths [i + 1]));
		return a;
	}

	public static AudioSource audio (GameObject o, string clip, float length)
	{
		var s = o.AddComponent<AudioSource> ();
		s.clip = sound (clip, length);
		return s;
	}

	public static AudioClip sound (string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}

	public static Texture[] textures (string name, int count)
	{
		var t = new Texture[count];
		for (int i = 0; i < count; i++)
			t [i] = new Texture { name = name + "_" + (i + 1) };
		return t;
	}

	/// <summary>A bike with heavy_menu (or heavy_parnt/heavy) over bike_crb and biker-v3, each with a Renderer.</summary>
	public static GameObject bike_and_rider (GameObject rider)
	{
		// bike_crb is added before biker-v3, so they are children 0 and 1, which the collision
		// wiring in level_scene reads by index.
		obj ("bike_crb", rider).AddComponent<Renderer> ();
		obj ("biker-v3", rider).AddComponent<Renderer> ();
		return rider;
	}

	public static BoxCollider box (GameObject o, float x, float y, float z, bool trigger = false)
	{
		var b = o.AddComponent<BoxCollider> ();
		b.size = new Vector3 (x, y, z);
		// Boxes are plain unless asked. A contact fires only when one box of the pair is a
		// trigger.
		b.isTrigger = trigger;
		return b;
	}
}
