/*
 * Spins the object every frame about one local axis picked in the Inspector, at a rate scaled by
 * frame time and rotateSpeed.
 */
using UnityEngine;

public class OnlyRotatorScript : MonoBehaviour
{
    public _Direction dir;
    public enum _Direction
    {
        Forward,
        Up,
        Right
    }
    public float rotateSpeed;

    void Start()
    {

    }

    void Update()
    {
        switch (dir)
        {
            case _Direction.Forward:

                RotatorMethod(new Vector3(0, 0, 1));
                break;
            case _Direction.Up:

                RotatorMethod(new Vector3(0, 1, 0));
                break;
            case _Direction.Right:
                RotatorMethod(new Vector3(1, 0, 0));
                break;

            // An enum field holding an undefined integer value lands here and spins about Z, like
            // Forward.
            default:
                RotatorMethod(new Vector3(0, 0, 1));
                break;
        }

    }
    void RotatorMethod(Vector3 direction)
    {
        // The amount is in degrees per frame; e.g. rotateSpeed 3 at 60 fps gives 1/60 × 10 × 3 =
        // 0.5° per frame, 30° per second.
        transform.Rotate(direction * Time.deltaTime * 10 * rotateSpeed);

    }
}
