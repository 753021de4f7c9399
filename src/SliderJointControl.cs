using UnityEngine;

public class SliderJointControl : MonoBehaviour
{

    public SliderJoint2D sliderJoint;

    public float maxLimit =3f;

    void Awake ()
    {
        if(sliderJoint==null)
        {
            sliderJoint = GetComponent<SliderJoint2D>();
        }

        // The limits struct is a copy, so it must be assigned back for changes to apply.
        JointTranslationLimits2D limits = sliderJoint.limits;

        limits.max = maxLimit ;
        limits.min = -maxLimit;

        sliderJoint.limits = limits;
    }

    // Use this for initialization
    void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {

        CheckIfChangeDir();
	}

    void CheckIfChangeDir()
    {
        // The limits are symmetric (±maxLimit), so comparing the absolute translation with max
        // covers both ends. The speed flips only while the motor drives outward.
        if (Mathf.Abs( sliderJoint.jointTranslation )>= sliderJoint.limits.max && sliderJoint.jointTranslation * sliderJoint.motor.motorSpeed > 0)
        {
            // The motor is a struct copy, so it is reassigned after the speed is flipped.
            JointMotor2D motor = sliderJoint.motor;

            motor.motorSpeed = -motor.motorSpeed;

            sliderJoint.motor = motor;
        }
    }

 
}
