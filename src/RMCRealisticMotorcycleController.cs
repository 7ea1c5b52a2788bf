/*
 * Drives a two-wheeled vehicle by applying stored throttle and steering input to two
 * WheelColliders, and moves the visible wheel meshes, fender and handlebar to match. Start must
 * run first: it sets the static instance, clears the "LevelFail" flag, finds the UI and the rider
 * Animator, and sets the center of mass. FixedUpdate runs Inputs, Engine, Braking and BikeSpeed in
 * that order only while "LevelFail" is 0, the scene is "Day_Car Bike" and LevelClear is false;
 * otherwise it plays a rider pose and zeroes roll. Because BikeSpeed runs last, the Speed read by
 * Inputs and Engine comes from the previous physics step.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Rigidbody))]
public class RMCRealisticMotorcycleController : MonoBehaviour
{
    Rigidbody rigid;
 
    public WheelCollider FrontWheelCollider;
    public WheelCollider RearWheelCollider;

    public Transform FrontWheelTransform;
    public Transform RearWheelTransform;
    public Transform Fender;
    public Transform SteeringHandlebar;
   public Transform COM;

    /// <summary>
    /// Index of the highest gear when gears count from 0, so the default 6 gears gives 5.
    /// </summary>
    int _totalGears { get { return (totalGears - 1); } }
    public bool changingGear = false;

    [HideInInspector]
    public float[] gearSpeed;
    public int currentGear = 0;
    /// <summary>
    /// Multiplies the summed wheel rpm in Engine's engine-RPM formula.
    /// </summary>
    public float gearShiftRate = 10f;
    public int totalGears = 6;

    public GameObject chassis;
    public float chassisVerticalLean = 4f;//Chassis vertical inclination
    public float chassisHorizontalLean = 4f;//Chassis horizontal inclination
    float horizontalLean;
    float verticalLean;

    [HideInInspector]
    public AnimationCurve[] engineTorqueCurve;

    /// <summary>
    /// Scaled by motorInput to give the drive torque on the wheels.
    /// </summary>
    public float EngineTorque = 500f;
    public float MaxEngineRPM = 6000f;
    public float MinEngineRPM = 1000f;

    /// <summary>
    /// Overwritten on every Engine step by a blend toward highSpeedSteerAngle; the inspector value
    /// is kept in defsteerAngle.
    /// </summary>
    public float SteerAngle = 40f;
    public float highSpeedSteerAngle = 5f;
    /// <summary>
    /// In km/h, like Speed; at or above this speed the steer limit reaches highSpeedSteerAngle.
    /// </summary>
    public float highSpeedSteerAngleAtSpeed = 80f;

    /// <summary>
    /// In km/h; above it, Engine sets the rear torque to zero.
    /// </summary>
    public float maxSpeed = 180f;

    [HideInInspector]
    public float Speed;

    Text SpeedText;

    float EngineRPM;
    /// <summary>
    /// Set by Move; Braking treats values within ±0.05 as idle and negative values as braking.
    /// </summary>
    float motorInput;
    float defsteerAngle;
    float frontWheelRotation;
    float rearWheelRotation;

    public float Brake = 2500f;
    [HideInInspector]
    public bool brakingNow;

    [HideInInspector]
    public float steerInput = 0f;
    [HideInInspector]
    public bool crashed = false;

    /// <summary>
    /// Static, so the last instance whose Start ran is the one stored here.
    /// </summary>
    public static RMCRealisticMotorcycleController instance { get; set; }
    public bool reversing;

    public bool Gamestart;
    Animator animator;
    float i = 0;
    bool reversing_Flag = false;
    [SerializeField]
    float max01 = 1;
    [SerializeField]
    float min01 = 0;
    public float torque = 1000;
    public int bike_padvano_flag;
    /// <summary>
    /// When 1, this flag is checked before bike_padvano_flag, and the front wheel gets no drive
    /// torque.
    /// </summary>
    public int bike_padvano_flag_front;
    public GameObject Show_Direction_arrow;
    public GameObject back_light;
    public GameObject Label;
    public GameObject LifePoint;
    public bool LevelClear;
    void Start()
    {
        instance = this;
        // Clears the fail flag so that FixedUpdate and Update begin in their driving branches.
        PlayerPrefs.SetInt("LevelFail", 0);
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Day_Car Bike")
        {
        // The speed text and label are looked up only in this scene, which is also the only scene
        // where BikeSpeed runs.
        SpeedText = GameObject.Find("Speed").transform.GetChild(0).GetComponent<Text>();
            Label = GameObject.Find("Canvas").transform.Find("InstructionLabel").gameObject;

        }
        // Depends on an object tagged "Bikeman" that has an Animator three children deep under its
        // first child.
        animator = GameObject.FindGameObjectWithTag("Bikeman").transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Animator>();
        rigid = GetComponent<Rigidbody>();//Find rigidbody

        // Freezes rotation about the world Z axis so the body does not roll over. All other
        // rotation stays free.
        rigid.constraints = RigidbodyConstraints.FreezeRotationZ;

        // The COM marker's local position is multiplied by the object's localScale one axis at a
        // time. For example, a marker at (0, -0.4, 0.2) with scale 2 gives (0, -0.8, 0.4).
        rigid.centerOfMass = new Vector3(COM.localPosition.x * transform.localScale.x, COM.localPosition.y * transform.localScale.y, COM.localPosition.z * transform.localScale.z);

        // Caps angular speed at 2 rad/s to limit sudden spins.
        rigid.maxAngularVelocity = 2f;

        defsteerAngle = SteerAngle;
    }

    /// <summary>
    /// Only stores the values. They take effect at the next FixedUpdate.
    /// </summary>
    public void Move(float motor, float steer)//Driving support
    {
        motorInput = motor;
        steerInput = steer;
    }

    /// <summary>
    /// Creates a child object at the vehicle's pose with a fully 3D AudioSource. When
    /// destroyAfterFinished is set, the object is destroyed after the clip's length, so a clip must
    /// be given in that case.
    /// </summary>
    public AudioSource CreateAudioSource(string audioName, float minDistance, float volume, AudioClip audioClip, bool loop, bool playNow, bool destroyAfterFinished)
    {

        GameObject audioObject = new GameObject(audioName);//Create an empty object with a name of audioName
        audioObject.transform.position = transform.position;//Player location
        audioObject.transform.rotation = transform.rotation;
        audioObject.transform.parent = transform;

        audioObject.AddComponent<AudioSource>();
        audioObject.GetComponent<AudioSource>().minDistance = minDistance;
        audioObject.GetComponent<AudioSource>().volume = volume;
        audioObject.GetComponent<AudioSource>().clip = audioClip;
        audioObject.GetComponent<AudioSource>().loop = loop;
        audioObject.GetComponent<AudioSource>().spatialBlend = 1;

        if (playNow)//Play AudioSource component
            audioObject.GetComponent<AudioSource>().Play();

        if (destroyAfterFinished)//Destroy after playing
            Destroy(audioObject, audioClip.length);

        return audioObject.GetComponent<AudioSource>();
    }
    void FixedUpdate()//Can operate FixedUpdate only for calculating physical operations
    {
        // Physics runs only in the driving state; any failed or cleared level, or another scene,
        // takes the else branch.
        if (PlayerPrefs.GetInt("LevelFail", 0) == 0 && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Day_Car Bike" && !LevelClear)
        {
            Inputs();
            Engine();
            Braking();
            BikeSpeed();
        }
        else
        {
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Day_Car Bike")
            {
                BikeRiderAnim1.RightFlip = false;
                BikeRiderAnim1.LeftFlip = false;
                BikeRiderAnim1.NormalPositionFlag = true;
                // Chooses the stopped rider pose by the saved MYBikeID. IDs other than 0 to 3 play
                // no pose.
                if (PlayerPrefs.GetInt("MYBikeID", 0) == 0)
                {
                    animator.Play("PagNicheAnim_bike8");

                }
                else if (PlayerPrefs.GetInt("MYBikeID", 0) == 1)
                {
                    animator.Play("PagNicheAnim_bike7");

                }
                else if (PlayerPrefs.GetInt("MYBikeID", 0) == 2)
                {
                    animator.Play("PagNicheAnim_bike5");

                }
                else if (PlayerPrefs.GetInt("MYBikeID", 0) == 3)
                {
                    animator.Play("PagNicheAnim_bike4");

                }

                // Keeps pitch and yaw but forces roll to 0 on each step while driving is stopped.
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.localEulerAngles.y, 0f);
            }
        }
    }


    void Update() {
        if (PlayerPrefs.GetInt("LevelFail", 0) == 0)
        {
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Day_Car Bike")
            {
                WheelAlign();
            }
        }
        else if (PlayerPrefs.GetInt("LevelFail", 0) == 1)
        {
            // While the level has failed, the rotation of the object tagged "Player" stays frozen
            // every frame.
            GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezeRotationX;
        }
       
    }
    #region Speed_Calculation_And_Positioning

    void BikeSpeed()
    {
        // Converts m/s to km/h, so 10 m/s reads as 36 km/h.
        Speed = rigid.velocity.magnitude * 3.6f;//Turn m/s into kph

        SpeedText.text = Speed.ToString("F0") + " Km/h";
        // After Gamestart, a speed at or below 0.5 km/h pauses the game by setting timeScale to 0
        // and shows the warning UI. With timeScale at 0, FixedUpdate stops, so this check does not
        // run again until timeScale is restored elsewhere.
        if (Speed <= 0.5 && Gamestart)
        {
            Time.timeScale = 0;
            Label.transform.GetChild(0).gameObject.SetActive(true);
            Label.transform.GetChild(1).gameObject.SetActive(true);
            Label.transform.GetChild(1).GetComponent<Text>().text = "You Are not allow to stop here.";
            GameObject.Find("Canvas").transform.GetChild(5).gameObject.SetActive(true);

        }
    }
    void Inputs()
    {
        // With no steering and no reversing, the rider pose depends on speed. Casting to int means
        // any speed under 1 km/h counts as stopped and gets the feet-down pose, while faster
        // speeds get the riding idle pose. Vehicle and gender values not listed here play nothing.
        if(steerInput == 0 && (int)Speed != 0 && !reversing)
        {
            BikeRiderAnim1.RightFlip = false;
            BikeRiderAnim1.LeftFlip = false;
            BikeRiderAnim1.NormalPositionFlag = true;
            if (PlayerPrefs.GetString("LevelVehicle") == "Bike" && PlayerPrefs.GetString("Gender", "Male") == "Male")
            {
                animator.Play("IdelAnim_bike8");

            }
            else if (PlayerPrefs.GetString("LevelVehicle") == "Scooty" && PlayerPrefs.GetString("Gender", "Male") == "Male")
            {
                animator.Play("IdelAnim_bike9");

            }
            else if (PlayerPrefs.GetString("LevelVehicle") == "Bike" && PlayerPrefs.GetString("Gender", "Male") == "FeMale")
            {
                animator.Play("IdelAnim_bike10");

            }
            else if (PlayerPrefs.GetString("LevelVehicle") == "Scooty" && PlayerPrefs.GetString("Gender", "Male") == "FeMale")
            {
                animator.Play("IdelAnim_bike11");

            }
        }
        else if(steerInput == 0 && (int)Speed == 0 && !reversing)
        {
            if (PlayerPrefs.GetString("LevelVehicle") == "Bike" && PlayerPrefs.GetString("Gender", "Male") == "Male")
            {
                animator.Play("PagNicheAnim_bike8");

            }
            else if (PlayerPrefs.GetString("LevelVehicle") == "Scooty" && PlayerPrefs.GetString("Gender", "Male") == "Male")
            {
                animator.Play("PagNicheAnim_bike9");

            }
            else if (PlayerPrefs.GetString("LevelVehicle") == "Bike" && PlayerPrefs.GetString("Gender", "Male") == "FeMale")
            {
                animator.Play("PagNicheAnim_bike10");

            }
            else if (PlayerPrefs.GetString("LevelVehicle") == "Scooty" && PlayerPrefs.GetString("Gender", "Male") == "FeMale")
            {
                animator.Play("PagNicheAnim_bike11");

            }
        }
        // Zeroes roll on each step so the body stays upright while it steers.
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.localEulerAngles.y, 0f);


    }
    void Engine()
    {
        // Lerp clamps its factor to 0..1. With the defaults, the limit is 40° at 0 km/h, 22.5° at
        // 40 km/h, and 5° at 80 km/h or more.
        SteerAngle = Mathf.Lerp(defsteerAngle, highSpeedSteerAngle, Speed / highSpeedSteerAngleAtSpeed);
     
        FrontWheelCollider.steerAngle = SteerAngle * steerInput;
       
        // Summed wheel rpm times gearShiftRate, plus MinEngineRPM, divided by gear number + 1,
        // then clamped between the min and max RPM. For example, both wheels at 100 rpm in gear 0
        // gives (200×10+1000)/1 = 3000; in gear 2 the same wheels give 1000.
        EngineRPM = Mathf.Clamp(((Mathf.Abs((FrontWheelCollider.rpm + RearWheelCollider.rpm)) * gearShiftRate) + MinEngineRPM) / (currentGear + 1), MinEngineRPM, MaxEngineRPM);

        // Only the rear torque is cut here; the front torque keeps whatever value it had.
        if (Speed > maxSpeed)//Limit speed
        {
            RearWheelCollider.motorTorque = 0;
        }
        else
        {
            // While reversing or changing gear, no torque is written, so the wheels keep their
            // last values.
            if (!reversing && !changingGear)
            {
                RearWheelCollider.motorTorque = EngineTorque * motorInput;
                FrontWheelCollider.motorTorque = 0;
                // With the front flag set, the rear drive repeats and the front stays at 0. This
                // check comes first, so it wins over bike_padvano_flag.
                if (bike_padvano_flag_front == 1)
                {
                    RearWheelCollider.motorTorque = EngineTorque * motorInput;
                }
                else if (bike_padvano_flag == 1)
                {
                    // Moves the COM marker to a per-bike position, then recomputes the rigidbody's
                    // center of mass from it on every step while the flag is 1.
                    if (PlayerPrefs.GetInt("MYBikeID", 0) == 0)
                    {
                        COM.transform.localPosition = new Vector3(-0.01f, -0.393f, -0.85f);
                    }
                    else if (PlayerPrefs.GetInt("MYBikeID", 0) == 1)
                    {
                        COM.transform.localPosition = new Vector3(-0.01f, -0.308f, -0.85f);

                    }
                    else if (PlayerPrefs.GetInt("MYBikeID", 0) == 2)
                    {
                        COM.transform.localPosition = new Vector3(-0.01f, -0.308f, -1f);

                    }
                    else if (PlayerPrefs.GetInt("MYBikeID", 0) == 3)
                    {
                        COM.transform.localPosition = new Vector3(-0.01f, -0.308f, -1.1f);

                    }
                    rigid.centerOfMass = new Vector3(COM.localPosition.x * transform.localScale.x, COM.localPosition.y * transform.localScale.y, COM.localPosition.z * transform.localScale.z);
                    // The saved engine level for the current BikeID decides the front torque.
                    // Above 3 the front gets single torque; otherwise it gets double. With
                    // EngineTorque 500 and full throttle, that is 500 versus 1000. A missing key
                    // reads 0, which gives double.
                    if(PlayerPrefs.GetInt("Engine" + PlayerPrefs.GetInt("BikeID", 0)) > 3)
                    {
                        FrontWheelCollider.motorTorque = EngineTorque * motorInput;
                    }
                    else
                    {
                        FrontWheelCollider.motorTorque = EngineTorque * motorInput * 2;
                    }
                }
                
            }
        }
    }

    public void Braking()
    {
        // Within the ±0.05 dead zone, both wheels get a light drag of Brake/25, which is 100 with
        // the default 2500.
        if (Mathf.Abs(motorInput) <= 0.05f)
        {
            brakingNow = false;
            FrontWheelCollider.brakeTorque = Brake / 25f;
            RearWheelCollider.brakeTorque = Brake / 25f;
        }
        else
        {
            // Negative input brakes only when not reversing. The rear gets Brake×|input| and the
            // front one fifth of that, so full braking gives 2500 rear and 500 front.
            if (motorInput < 0f && !reversing)
            {
                brakingNow = true;
                FrontWheelCollider.brakeTorque = Brake * (Mathf.Abs(motorInput) / 5f);//Send brake pressure to the front wheel
                RearWheelCollider.brakeTorque = Brake * Mathf.Abs(motorInput);//Send the maximum brake pressure to the rear wheel
            }
            else
            {
                // Positive throttle, or any input while reversing, releases both brakes.
                brakingNow = false;
                FrontWheelCollider.brakeTorque = 0;
                RearWheelCollider.brakeTorque = 0;
            }
        }
    }


    /// <summary>
    /// Runs from Update. It casts a ray down each wheel collider over suspension plus radius,
    /// scaled by the object's height scale, to place the wheel meshes on the ground.
    /// </summary>
    void WheelAlign()
    {

        RaycastHit FrontWheelHitRay;
        WheelHit FrontWheelHit; float FrontWheeldot;
        Vector3 FrontWheelLocalPos = FrontWheelCollider.transform.TransformPoint(FrontWheelCollider.center);
        FrontWheelCollider.GetGroundHit(out FrontWheelHit);

        if (Physics.Raycast(FrontWheelLocalPos, -FrontWheelCollider.transform.up, out FrontWheelHitRay, (FrontWheelCollider.suspensionDistance + FrontWheelCollider.radius) * transform.localScale.y))
        {

            // Hits on the "Bike" layer are ignored, which leaves the meshes where they were on the
            // last frame.
            if (FrontWheelHitRay.transform.gameObject.layer != LayerMask.NameToLayer("Bike"))//Find out what the front wheel hit and do something according to layer of hitted
            {

                // The fender, if assigned, sits a full suspension plus radius above the hit point.
                if (Fender) { Fender.position = FrontWheelHitRay.point + (FrontWheelCollider.transform.up * (FrontWheelCollider.radius + FrontWheelCollider.suspensionDistance) * transform.localScale.y); }
                FrontWheelTransform.transform.position = FrontWheelHitRay.point + (FrontWheelCollider.transform.up * FrontWheelCollider.radius * transform.localScale.y);

                // Measures how far the hit point lies beyond one radius below the wheel center, as
                // a fraction of suspension travel. For example, a hit at local y = -(radius +
                // 0.5×suspension) gives 0.5. A value of 0 or less turns the line below magenta.
                FrontWheeldot = (-FrontWheelCollider.transform.InverseTransformPoint(FrontWheelHit.point).y - FrontWheelCollider.radius) / FrontWheelCollider.suspensionDistance;//Find variant of hitted object

                Debug.DrawLine(FrontWheelHit.point, FrontWheelHit.point + (FrontWheelCollider.transform.up * (FrontWheelHit.force / 8000)), FrontWheeldot <= 0.0f ? Color.magenta : Color.white);//Small white line at the bottom of the wheel indicating body weight and stress
                // Scene-view debug lines drawn back from the contact point: green scaled by
                // forward slip, red by sideways slip.
                Debug.DrawLine(FrontWheelHit.point, FrontWheelHit.point - FrontWheelCollider.transform.forward * FrontWheelHit.forwardSlip, Color.green);
                Debug.DrawLine(FrontWheelHit.point, FrontWheelHit.point - FrontWheelCollider.transform.right * FrontWheelHit.sidewaysSlip, Color.red);

            }

        }
        else
        {

            // With nothing under it, the wheel mesh is drawn at full droop; on a hit it sits one
            // radius above the ground.
            FrontWheelTransform.transform.position = FrontWheelLocalPos - (FrontWheelCollider.transform.up * FrontWheelCollider.suspensionDistance * transform.localScale.y);

        }
        // rpm×6 converts revolutions per minute to degrees per second (360/60), so 100 rpm adds
        // 600° each second. The angle accumulates without wrapping.
        frontWheelRotation += FrontWheelCollider.rpm * 6 * Time.deltaTime;//Calculation of wheel speed
        FrontWheelTransform.transform.rotation = FrontWheelCollider.transform.rotation * Quaternion.Euler(frontWheelRotation, FrontWheelCollider.steerAngle, 0f);//Applying wheel rotation to the front wheel model transform
        //******Back Wheel
        RaycastHit RearWheelHitRay;
        WheelHit RearWheelHit; float dot;
        Vector3 RearWheelLocalPos = RearWheelCollider.transform.TransformPoint(RearWheelCollider.center);
        RearWheelCollider.GetGroundHit(out RearWheelHit);

        // Same placement as the front wheel, but without a fender.
        if (Physics.Raycast(RearWheelLocalPos, -RearWheelCollider.transform.up, out RearWheelHitRay, (RearWheelCollider.suspensionDistance + RearWheelCollider.radius) * transform.localScale.y))
        {
       
            if (RearWheelHitRay.transform.gameObject.layer != LayerMask.NameToLayer("Bike"))
            {
                RearWheelTransform.transform.position = RearWheelHitRay.point + (RearWheelCollider.transform.up * RearWheelCollider.radius * transform.localScale.y);


                // Same suspension fraction as the front, used only to color the debug line.
                dot = (-RearWheelCollider.transform.InverseTransformPoint(RearWheelHit.point).y - RearWheelCollider.radius) / RearWheelCollider.suspensionDistance;//Find variant of hitted object

                Debug.DrawLine(RearWheelHit.point, RearWheelHit.point + (RearWheelCollider.transform.up * (RearWheelHit.force / 8000)), dot <= 0.0f ? Color.magenta : Color.white);//Small white line at the bottom of the wheel indicating body weight and stress
                Debug.DrawLine(RearWheelHit.point, RearWheelHit.point - RearWheelCollider.transform.forward * RearWheelHit.forwardSlip, Color.green);
                Debug.DrawLine(RearWheelHit.point, RearWheelHit.point - RearWheelCollider.transform.right * RearWheelHit.sidewaysSlip, Color.red);
            }

        }
        else
        {

            // With nothing under the rear wheel, its mesh drops to full suspension droop.
            RearWheelTransform.transform.position = RearWheelLocalPos - (RearWheelCollider.transform.up * RearWheelCollider.suspensionDistance * transform.localScale.y);

        }
        // Accumulated spin angle in degrees, as for the front wheel.
        rearWheelRotation += RearWheelCollider.rpm * 6 * Time.deltaTime;//Calculation of wheel speed
        RearWheelTransform.transform.rotation = RearWheelCollider.transform.rotation * Quaternion.Euler(rearWheelRotation, RearWheelCollider.steerAngle, 0f);//Applying wheel rotation to the rear wheel model transform

        // The handlebar and fender are optional and turn with the front collider's steer angle,
        // but without wheel spin.
        if (SteeringHandlebar) { SteeringHandlebar.transform.rotation = FrontWheelCollider.transform.rotation * Quaternion.Euler(0f, FrontWheelCollider.steerAngle, 0f); }
        if (Fender) { Fender.rotation = FrontWheelCollider.transform.rotation * Quaternion.Euler(0f, FrontWheelCollider.steerAngle, 0f); }
    }
    #endregion
    /// <summary>
    /// Stores the last trigger whose name contains "LifePoint", replacing any object assigned in
    /// the inspector.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.name.Contains("LifePoint"))
        {
            LifePoint = other.gameObject;
        }

    }

}
