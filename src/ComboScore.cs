using UnityEngine;

/// <summary>
/// Counts the bubbles popped in a row; on the object tagged ComboBox.
/// </summary>
public class ComboScore : MonoBehaviour {

	public int combo = 0;

	public void addOne() {
		combo++;
	}

	public void resetCombo() {
		combo = 0;
	}
}
