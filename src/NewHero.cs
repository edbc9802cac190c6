/*
 * Animates one hero piece on the board: Move walks it to a target cell as a coroutine, Build
 * spawns the next block level on a cell, and Win checks for a piece of the current actor standing
 * on a third-floor cell. Move and Build both first turn the hero to face the target in the
 * horizontal plane.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewHero : MonoBehaviour
{
    public IEnumerator Move(GameObject target)
    {
        GetComponent<Animator>().SetBool("walk", true);
        transform.LookAt(new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z));
        // The direction is fixed from the start position, and each frame steps 1.5 units per
        // second along it: for example, 0.025 units at 60 frames per second.
        Vector3 v = target.transform.position - transform.position;
        while (true)
        {
            transform.position += v.normalized * 1.5f * Time.deltaTime;
            // Within 0.1, or within this frame's step when a long frame covers more, the hero is
            // caught before it passes the target and then snapped onto it.
            if (Vector3.Distance(target.transform.position, transform.position) < Mathf.Max(0.1f, 1.5f * Time.deltaTime))
            {
                //角色移
                transform.position = target.transform.position;
                GetComponent<Animator>().SetBool("walk", false);
                yield return 0;
                yield break;
            }
            else
            {
                // Any plain value yielded from a Unity coroutine resumes it on the next frame, so
                // the step size depends only on Time.deltaTime.
                yield return 0.02f;
            }
        }
    }


    public void Build(GameObject target, gridState state)
    {
        transform.LookAt(new Vector3(target.transform.position.x,transform.position.y,target.transform.position.z));
        // The cell's current level picks the next prefab and its height: clearing gets firstFloor
        // at 0.43, up through threeFloor, which gets roof at 1.87; any other state places nothing.
        switch (state)
        {
            case gridState.clearing:
                GameObject firstFloor = Instantiate(Resources.Load<GameObject>("firstFloor"));
                firstFloor.transform.position = new Vector3(target.transform.position.x, 0.43f, target.transform.position.z);
                break;
            case gridState.oneFloor://一楼时
                GameObject secondFloor = Instantiate(Resources.Load<GameObject>("secondFloor"));
                secondFloor.transform.position = new Vector3(target.transform.position.x, 1.1f, target.transform.position.z);
                break;
            case gridState.twoFloor:
                GameObject thirdlyFloor = Instantiate(Resources.Load<GameObject>("thirdlyFloor"));
                thirdlyFloor.transform.position = new Vector3(target.transform.position.x, 1.55f, target.transform.position.z);
                break;
            case gridState.threeFloor:
                GameObject roof = Instantiate(Resources.Load<GameObject>("roof"));
                roof.transform.position = new Vector3(target.transform.position.x, 1.87f, target.transform.position.z);
                break;
        }
    }

    public bool Win()
    {
        // A win needs the hero's tag to equal the string form of the current actor, and its parent
        // cell's gridScript to report playerInThreeFloor.
        if(ActionScript.Instance.actor.ToString() == transform.tag)
        {
            if(transform.parent != null && transform.parent.GetComponent<gridScript>().node == gridState.playerInThreeFloor)
            {
                print("我赢了！！！");
                return true;
            }
        }

        return false;
    }
}
