// Small working replacement for Standard Assets' ThirdPersonCharacter: with no animation or
// physics here, Move turns the character to face move and carries it along move each second.
using UnityEngine;

public class ThirdPersonCharacter : MonoBehaviour
{
    public void Move(Vector3 move, bool crouch, bool jump)
    {
        if (move.magnitude > 0)
            transform.rotation = Quaternion.LookRotation(move);
        transform.position += move * Time.deltaTime;
    }
}
