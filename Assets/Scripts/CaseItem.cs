/*
 * Animates one UI entry: it fades its background and then its icon in while sliding toward x = xx,
 * and after DeleteCase it fades both out and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class CaseItem : MonoBehaviour {
	
	public Sprite iconSprite;
	
	public float xx = 0;
	
	public Image iconimg;
	public Image meimg;
	
	public RectTransform rect;

	public bool del = false;
	
	void Start () {
		iconimg.color = new Vector4 (1, 1, 1, 0);
		meimg.color = new Vector4 (1, 1, 1, 0);

		iconimg.sprite = iconSprite;
	}

	void Update () {
		if (del == false) {
			if (meimg.color.a < 1f) meimg.color = new Vector4 (1, 1, 1, meimg.color.a+0.08f);
			// The icon starts fading in only once the background alpha passes 0.8, so the two
			// appear in sequence.
			if (iconimg.color.a < 1f) 
				if (meimg.color.a > 0.8)
					iconimg.color = new Vector4 (1, 1, 1, iconimg.color.a+0.07f);
			rect.anchoredPosition = Vector2.Lerp (rect.anchoredPosition, new Vector2(xx, 26), 0.1f);
		}else {
			meimg.color = new Vector4 (1, 1, 1, meimg.color.a-0.1f);
			iconimg.color = new Vector4 (1, 1, 1, iconimg.color.a-0.1f);
			if (iconimg.color.a <= 0)
				if (meimg.color.a <= 0)
					Destroy (gameObject);
		}
	}

	public void DeleteCase () {
		del = true;
	}
}
