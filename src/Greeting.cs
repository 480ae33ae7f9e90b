using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the level's name when it starts and the message when the level changes.
/// </summary>
public class Greeting : MonoBehaviour {

	public Text line1_text, line2_text;
	Animator animator;

	void Awake()
	{
		animator = GetComponent<Animator>();
	}

	public void set_Title(string title, string subtitle)
	{
		show(title, subtitle, "show title");
	}

	public void ShowGreeting(string line1, string line2)
	{
		show(line1, line2, "show greeting");
	}

	void show(string line1, string line2, string trigger)
	{
		line1_text.text = line1;
		line2_text.text = line2;
		animator.SetTrigger(trigger);
	}
}
