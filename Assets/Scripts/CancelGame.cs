/*
 * Holding Cancel ramps up the audio volume and analog-TV noise each physics step and, once both
 * peak, calls the black screen's sharplyLevel with "LevelMenu"; releasing fades both back down.
 */
using UnityEngine;

public class CancelGame : MonoBehaviour {
	
	public Colorful.AnalogTV tvEff;

	public BlackScreen blScr;

	public AudioSource au;

	private bool active = false;
	
	void FixedUpdate () {
		if (Input.GetButton ("Cancel")) {
			au.volume += 0.005f;
			tvEff.NoiseIntensity += 0.008f;
			if (active == false) Activation(true);
			active = true;
			if (au.volume >= 0.8f && tvEff.NoiseIntensity >= 1f) {
				blScr.sharplyLevel ("LevelMenu");
			}
		}else {
			// Effect and sound are switched off only after both have fully faded.
			if (au.volume <= 0f && active && tvEff.NoiseIntensity <= 0f) Activation(false);
			if (au.volume > 0f)
				au.volume -= 0.025f;
			if (tvEff.NoiseIntensity > 0f)
				tvEff.NoiseIntensity -= 0.025f;
		}
	}

	void Activation (bool x) {
		if (x == false) au.Stop();
		else au.Play();
		tvEff.enabled = x;
		active = x;
	}
}
