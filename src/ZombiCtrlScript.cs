using UnityEngine;

/// <summary>
/// Drives one zombie: while its life is above 0 it walks to the player and, once in reach, attacks
/// and shows the player's injured overlay. PlayerCtrl lowers its life and marks it dead.
/// </summary>
public class ZombiCtrlScript : MonoBehaviour
{
    public float life = 100, ShootPowerLost = 25, deathScore = 10;
    public bool isDeath = false;
    public Transform player;
    public float speed = 1.0f, attackDistance = 1.5f;
    private bool attacking = false;

    void Update()
    {
        if (life > 0)
        {
            transform.LookAt(player.position);
            if (Vector3.Distance(transform.position, player.position) > attackDistance)
            {
                transform.position = Vector3.MoveTowards(transform.position, player.position, speed * Time.deltaTime);
                GetComponent<Animation>().Play("Walk");
            }
            else
            {
                // The attack swings the LeftHand collider into the player's trigger, which calls
                // PlayerCtrl.Injured.
                GetComponent<Animation>().Play("Attack");
                PlayerCtrl.isAttack = true;
                attacking = true;
            }
        }
        else if (attacking)
        {
            PlayerCtrl.isAttack = false;
            attacking = false;
        }
    }
}
