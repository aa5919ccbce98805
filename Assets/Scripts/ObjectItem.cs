/*
 * Makes a scene object interactive. Each physics step it measures the horizontal x-z distance to
 * the player, from otherPositionTransform if set, and while within 0.8 + distancePlus pulses the
 * emission of one material. While Interface.mouseCast is this object it sets Interface.ActiveMit
 * to 2. A left click in range either fires eventClick or, when resourceItem is set, requires that
 * item in the inventory, optionally removes it and fires the event, otherwise showing an info
 * line.
 */
using UnityEngine;
using UnityEngine.Events;

public class ObjectItem : MonoBehaviour {

	public UnityEvent eventClick;
	private Transform Player;

	public int materialLighting;
	private float distReal;
	public bool active = true;

	private float clr; // Эмиссия 
	[Range(0, 1)]
	public float speedLight = 0.025f;
	[Range(0, 1)]
	public float maxLight = 0.5f;
	
	private bool Firstnear;
	public bool OffFirstLight = false;
	private bool FirstnearQ;

	private bool fading;
	
	private bool trg;
	public float distancePlus = 0f;

	private MeshRenderer rend;

	public string fileNameIfNot = "Book 1";
	public int numberString = 1;

	private Interface mnit;

	[Header("Use Item")]
	public GameObject resourceItem = null;
	public bool removeItem = true;

	[Header("Other")]
	public Transform otherPositionTransform;

	void Start () {
		Player = GameObject.FindWithTag ("Player").gameObject.transform;
		mnit = GameObject.FindWithTag ("Interface").gameObject.GetComponent<Interface>();
		rend = GetComponent<MeshRenderer> ();

	}

	void FixedUpdate () {
		if (otherPositionTransform != null)
			distReal = Vector2.Distance (new Vector2(otherPositionTransform.position.x, otherPositionTransform.position.z), new Vector2(Player.position.x, Player.position.z));

		if (otherPositionTransform == null)
			distReal = Vector2.Distance (new Vector2(transform.position.x, transform.position.z), new Vector2(Player.position.x, Player.position.z));

		if (distReal < 0.8f+distancePlus && active == true && Firstnear == false) {
			Firstnear = true;
			fading = false;
			FirstnearQ = false;
		}
		// Leaving range or deactivation drops the hover flag and re-arms the first-approach pulse;
		// the glow decays by 0.025 per step.
		if (distReal >= 0.8f+distancePlus || active == false) {
			trg = false;
			Firstnear = false;
			if (clr > 0f)
				clr -= 0.025f;
		}

		rend.materials[materialLighting].SetColor("_EmissionColor", new Vector4(clr, clr, clr, 1.0f));
		// On a new approach the glow rises to 1 before fading; later pulses, or all of them when
		// OffFirstLight is set, peak at maxLight instead. Example: speedLight 0.025 climbs from 0
		// to 1 in 40 steps.
		if (Firstnear == true) {
			if (OffFirstLight == true) FirstnearQ = true;
			if (fading == false){
				clr += speedLight;
				if (FirstnearQ == false){
					if (clr >= 1){
						fading = true;
						FirstnearQ = true;
					}
				}else
					if (clr >= maxLight)
						fading = true;
			}
			if (fading == true){
				clr -= speedLight;
				if (clr <= 0)
					fading = false;
			}
		}
		if (trg == true) {
			mnit.ActiveMit = 2;
		}
	}
	
		
	void Update () {
		if (mnit.mouseCast == gameObject)
			trg = true;
		else
			trg = false;

		if (trg == true && Input.GetButtonDown("MouseLeft")) 
			clickAction();
	}

	void clickAction () {
		// distReal comes from the last FixedUpdate, so the range is checked again at click time.
		if (distReal < 0.8f+distancePlus && active == true){
			if (resourceItem == null){
				eventClick.Invoke();
			}else{
				bool used = false;
				// used makes only the first matching slot consume the item and fire the event, even
				// if it is held more than once.
				for (int i = 0; i < mnit.InventoryItems.Length; i++){
					if (mnit.InventoryItems[i] == resourceItem && used == false){
						used = true;
						if (removeItem) mnit.RemoveItem(resourceItem);
						eventClick.Invoke();
					}
				}
				if (used == false) mnit.infoText(fileNameIfNot, numberString);
			}
		}
	}
	
	public void Activation (bool x){
		active = x;
	}
}
