/*
 * Methods that animation events can call by name: one calls Controller.Instance.PlayUI, the other
 * deactivates this GameObject.
 */
using UnityEngine;

public class AnimationMethods : MonoBehaviour
{
    public AnimationMethods()
    {
    }

    private void PlayJump()
    {
        Controller.Instance.PlayUI();
    }

    private void HideThis()
    {
        this.gameObject.SetActive(false);
    }

}
