using UnityEngine;

/// <summary>
/// Base for a spell card's look: Selected when the card's key is picked, NotSelected when another is.
/// </summary>
public class SelectMagicClass : MonoBehaviour {
	string key;

	void Awake() {
		key = GetComponentInParent<DragMagic>().Key;
		SelectorClass.OnSelectMagic += OnSelect;
	}

	void OnDestroy() {
		SelectorClass.OnSelectMagic -= OnSelect;
	}

	void OnSelect(string selected) {
		if (selected == key) {
			Selected();
		} else {
			NotSelected();
		}
	}

	protected virtual void Selected() {
	}

	protected virtual void NotSelected() {
	}
}
