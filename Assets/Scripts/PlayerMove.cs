/*
 * Controls a first-person player. FixedUpdate pushes the Rigidbody from the movement axes and
 * feeds a Walk value to the head Animator. Update turns the body and head from mouse input, adds
 * camera shake and drives camera effects from the Colorful package. Public setters let scripted
 * events freeze movement, keep mouse-look while frozen, place or aim the player, toggle the held
 * object and start effects. EndPortal starts a blur and frost build-up that raises EndHouse once.
 */
using UnityEngine;
using Colorful;
using UnityEngine.Events;

public class PlayerMove : MonoBehaviour
{
    public GameObject Head;
    public GameObject SphereThing;
    public GameObject cam;
    public UnityEvent EndHouse;

    private float rotY;
    private float rotX;
    private Rigidbody rg;
    private Animator AnimHead;
    private bool DontMove;
    private bool flashUse;
    private bool clockef;

    private bool HeadCanMove;

    private bool gaueff;
    private bool end;

    private AudioSource au;
    private Interface mnit;

    private float _noise;

    private Colorful.LoFiPalette EffectClock;
    private Colorful.GaussianBlur EffectGau;
    private Colorful.Frost EffectFrost;

    private Vector3 PosDir;

    void Start()
    {
        rg = GetComponent<Rigidbody>();
        au = GetComponent<AudioSource>();
        AnimHead = Head.GetComponent<Animator>();
        rotX = transform.rotation.eulerAngles.y;
        rotY = Head.transform.localRotation.eulerAngles.x;
        mnit = GameObject.FindWithTag("Interface").gameObject.GetComponent<Interface>();

        EffectClock = cam.GetComponent<LoFiPalette>();
        EffectGau = cam.GetComponent<GaussianBlur>();
        EffectFrost = cam.GetComponent<Frost>();
    }


    void FixedUpdate()
    {
        if(DontMove == false)
        {
            // PosDir is a short probe along the intended move; full forward input makes it about
            // 0.29 units long (1 / 3.5).
            PosDir = (transform.right * Input.GetAxis("Horizontal") + transform.forward * Input.GetAxis("Vertical")) / 3.5f;
            // The linecast runs from 0.1 above the pivot to the probe end raised 0.35. Any
            // collider on that segment blocks the push and lets Walk ease to zero.
            if(!Physics.Linecast(transform.position + new Vector3(0,0.1f,0),transform.position + PosDir + new Vector3(0, 0.35f, 0)))
            {
                // Half of each axis is added to the current velocity on every physics step, rather
                // than replacing it.
                rg.velocity += transform.right * Input.GetAxis("Horizontal") / 2 + transform.forward * Input.GetAxis("Vertical") / 2;
                if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
                {
                    // Walk eases 10% per step toward |horizontal| + |vertical|, so diagonal input
                    // can drive it toward 2. HeadCamera plays steps only above 0.1.
                    AnimHead.SetFloat("Walk", Mathf.Lerp(AnimHead.GetFloat("Walk"), Mathf.Abs(Input.GetAxis("Horizontal")) + Mathf.Abs(Input.GetAxis("Vertical")), 0.1f));
                }
                if (Input.GetAxis("Horizontal") == 0 && Input.GetAxis("Vertical") == 0)
                {
                    AnimHead.SetFloat("Walk", Mathf.Lerp(AnimHead.GetFloat("Walk"), 0, 0.1f));
                }
            }
            else
            {
                AnimHead.SetFloat("Walk", Mathf.Lerp(AnimHead.GetFloat("Walk"), 0, 0.1f));
            }
        }
    }

    void Update()
    {
        // Mouse-look runs while the player is free to move, or while frozen if canHeadMove allowed
        // it.
        if (DontMove == false || HeadCanMove == true)
        {
            // Volume follows fast horizontal mouse motion: above 4 it rises 0.005 per frame up to
            // about 0.4; below 4 it eases toward 0.
            if (Mathf.Abs(Input.GetAxis("Mouse X")) > 4 && au.volume < 0.4f)
            {
                au.volume += 0.005f;
            }

            if (Mathf.Abs(Input.GetAxis("Mouse X")) < 4)
            {
                au.volume = Mathf.Lerp(au.volume, 0, 0.05f);
            }

            // Mouse deltas are scaled by 3 and pitch is clamped to ±80 degrees. Head and body then
            // ease toward these targets, and the body eases faster during quick turns (0.2 +
            // |Mouse X| / 500).
            rotX += Input.GetAxis("Mouse X") * 3;
            rotY -= Input.GetAxis("Mouse Y") * 3;
            rotY = Mathf.Clamp(rotY, -80, 80);
            Head.transform.localRotation = Quaternion.Lerp(Head.transform.localRotation, Quaternion.Euler(rotY, 0, 0), 0.15f);
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, rotX, 0), 0.2f + Mathf.Abs(Input.GetAxis("Mouse X"))/500);

            // While the held object is active, it follows both pitch and yaw.
            if (flashUse == true)
            {
                SphereThing.transform.rotation = Quaternion.Lerp(SphereThing.transform.rotation, Quaternion.Euler(rotY, rotX, 0), 0.2f + Mathf.Abs(Input.GetAxis("Mouse X")) / 500);
            }
        }

        // While frozen, Walk is forced to 0 every frame, so footsteps stop.
        if(DontMove == true)
        {
            AnimHead.SetFloat("Walk", 0);
        }

        if (DontMove == true && HeadCanMove == false)
        {
            au.volume = Mathf.Lerp(au.volume, 0, 0.05f);
        }

        // While the camera's Glitch effect is enabled, the camera jitters by up to 0.3 per axis
        // each frame and snaps back to the origin once it is more than 0.3 away.
        if (cam.GetComponent<Colorful.Glitch>().enabled == true)
        {
            cam.transform.localPosition += new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f));
            if(Vector3.Distance(cam.transform.localPosition, Vector3.zero) > 0.3f)
            {
                cam.transform.localPosition = Vector3.zero;
            }
        }

        // _noise decays 20% per frame: noise(0.1) gives 0.08, then 0.064, and so on. It shakes the
        // camera position and adds up to ±25 × _noise degrees to both look angles; the camera then
        // eases back toward its local origin.
        _noise = Mathf.Lerp(_noise, 0, 0.2f);
        cam.transform.position += new Vector3(Random.Range(-_noise, _noise), Random.Range(-_noise, _noise), Random.Range(-_noise, _noise));
        rotX += Random.Range(-_noise*25, _noise*25);
        rotY += Random.Range(-_noise*25, _noise*25);
        cam.transform.localPosition = Vector3.Lerp(cam.transform.localPosition, Vector3.zero, 0.2f);

        // While effectClock is on, the palette grows 0.0005 per frame, so going from 0 to 1 takes
        // 2000 frames. When it is off, the palette fades and disables itself below 0.001.
        if (clockef == true && EffectClock.Amount < 1)
        {
            EffectClock.Amount += 0.0005f;
        }
        if(clockef == false)
        {
            EffectClock.Amount = Mathf.Lerp(EffectClock.Amount, 0, 0.1f);
            if(EffectClock.Amount < 0.001)
            {
                EffectClock.enabled = false;
            }
        }

        // After EndPortal, blur grows 0.0025 per frame, which is 400 frames from 0 to 1, while
        // frost darkness grows 0.25 per frame. end makes EndHouse fire only once.
        if(gaueff == true)
        {
            EffectGau.Amount += 0.0025f;
            EffectFrost.Darkness += 0.25f;
            if(EffectGau.Amount >= 1 && end == false)
            {
                end = true;
                EndHouse.Invoke();
            }
        }

    }

    public void dontMove(bool x)
    {
        DontMove = x;
    }

    /// <summary>
    /// The sound plays only when the held object goes from on to off, not on repeated off calls.
    /// </summary>
    public void flashActivation(bool x)
    {
        SphereThing.SetActive(x);

        if(flashUse == true && x == false)
        {
            mnit.SoundPlay(2, 0.35f);
        }

        flashUse = x;
    }

    public void noise(float x)
    {
        _noise = x;
    }

    public void CameraOff(bool x)
    {
        cam.GetComponent<Camera>().enabled = x;
    }

    /// <summary>
    /// headX and headY set both the stored angle and the transform, so the easing in Update does
    /// not swing back to the old angle.
    /// </summary>
    public void headX(float x)
    {
        rotX = x;
        transform.rotation = Quaternion.Euler(0, rotX, 0);
    }
    public void headY(float x)
    {
        rotY = x;
        Head.transform.localRotation = Quaternion.Euler(rotY, 0, 0);
    }

    public void positionX(float x)
    {
        transform.position = new Vector3(x, transform.position.y, transform.position.z);
    }

    /// <summary>
    /// positionY writes the z coordinate and leaves y as it is.
    /// </summary>
    public void positionY(float x)
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, x);
    }

    public void effectClock(bool x)
    {
        clockef = x;
        if(x == true)
        {
            EffectClock.enabled = true;
        }
    }

    public void canHeadMove(bool x)
    {
        HeadCanMove = x;
    }

    public void EndPortal()
    {
        EffectGau.enabled = true;
        EffectFrost.enabled = true;
        gaueff = true;
    }

}
