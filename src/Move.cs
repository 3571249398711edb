using UnityEngine;

[RequireComponent(typeof(Animation))]
public class Move : MonoBehaviour
{
    public GameObject spriteObject;

    // Use this for initialization
    void Start()
    {
        AnimationCurve c = new AnimationCurve();
        bool wrapLoop = false;

        // define our Keyframes
        Keyframe k1 = new Keyframe(0.0f, 0.0f);
        Keyframe k2 = new Keyframe(1f, 1f);
        // The steep in-tangent on the end key makes the motion ease sharply into x = 1.
        k2.inTangent = 10;

        // add it to our curve
        c.AddKey(k1);
        c.AddKey(k2);

        // we need to create an AnimationClip so we can add our curve
        AnimationClip newClip = new AnimationClip();
        
        // Loop wrap restarts the clip every second. wrapLoop is not used.
        newClip.wrapMode = WrapMode.Loop;

        // Drives localPosition.x from 0 to 1 over one second, looping.
        newClip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", c);

        animation.AddClip(newClip, "test");

        // play the clip
        animation.Play("test");
    }
    void AddCurve(AnimationClip clip, AnimationCurve curve, int delayFrames, int duretion)
    {
       
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    
}
