using UnityEngine;

/// <summary>
/// A menu or pop-up whose open state lives in its Animator's "IsOpen" bool.
/// </summary>
public class Menu : MonoBehaviour
{
    private Animator animator;

    public bool IsOpen
    {
        get { return GetAnimator().GetBool("IsOpen"); }
        set { GetAnimator().SetBool("IsOpen", value); }
    }

    Animator GetAnimator()
    {
        if (animator == null)
            animator = GetComponent<Animator>();
        return animator;
    }
}
