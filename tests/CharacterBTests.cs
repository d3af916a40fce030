/*
 * Checks how playerB moves and animates after the player's answers. Picking TOGETHER on the second
 * or third ALONE/TOGETHER pair makes B walk to a point or follow A, and picking DISORDER spins it.
 * In each case the next answer stops it. RotateCharacterScript is also driven directly, to aim B's
 * body and head at A and glide it between waypoints.
 */
using UnityEngine;
using Xunit;

public class CharacterBTests : GameTest
{
    /// <summary>
    /// Measures horizontal distance only: (0,5,0) and (3,0,4) are 5 apart.
    /// </summary>
    static float flatDistance(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, 0, a.z - b.z).magnitude;

    [Fact]
    public void bWalksToTheDisorderPointAndStopsAtTheNextAnswer()
    {
        // Eight answers leave the second ALONE/TOGETHER pair. Droite picks TOGETHER, and only half
        // a second passes, so B is still walking.
        answers("GGGGGGGG", "00000000");
        answer("Droite", 0, 0.5f);
        NPC_nav navigator = scene.playerB.GetComponent<NPC_nav>();
        Assert.True(navigator.together);
        Assert.Equal(7f, scene.playerB.GetComponent<UnityEngine.AI.NavMeshAgent>().speed);
        Assert.True(scene.playerB.GetComponent<Animator>().GetBool("isWalking"));
        // About 0.5 s at speed 7 from x 10 toward the point at x 2
        Assert.InRange(scene.playerB.transform.position.x, 6f, 7f);

        // This click answers ORDER/DISORDER, and the position read right after it must hold,
        // within 0.01, for two more seconds.
        scene.click("Gauche");
        Vector3 stopped = scene.playerB.transform.position;
        scene.run(2f);
        Assert.False(navigator.active);
        near(stopped, scene.playerB.transform.position);
    }

    [Fact]
    public void bFollowsAAndStopsAtTheLastAnswer()
    {
        // Eleven answers leave the third ALONE/TOGETHER pair. Within 0.3 s of TOGETHER, B must
        // close more than 1 unit of flat distance to A.
        answers("GGGGGGGGDDD", "00000000000");
        float before = flatDistance(scene.playerA.transform.position, scene.playerB.transform.position);
        answer("Droite", 0, 0.3f);
        Assert.True(scene.playerB.GetComponent<NPC_follow>().active);
        Assert.True(flatDistance(scene.playerA.transform.position, scene.playerB.transform.position) < before - 1f);

        // Answering LIFE/DEATH halts B where it stands, still more than 0.1 short of A.
        scene.click("Gauche");
        Vector3 stopped = scene.playerB.transform.position;
        scene.run(2f);
        near(stopped, scene.playerB.transform.position);
        Assert.True(flatDistance(scene.playerA.transform.position, stopped) > 0.1f);
    }

    [Fact]
    public void bTurnsItselfAndItsHeadTowardItsTargetAndGlidesToAWaypoint()
    {
        RotateCharacterScript look = scene.playerB.GetComponent<RotateCharacterScript>();
        look.changeTarget(scene.playerA);
        look.active = true;
        scene.run(5f);
        Vector3 toA = (scene.playerA.transform.position - scene.playerB.transform.position).normalized;
        Vector3 forward = scene.playerB.transform.rotation * new Vector3(0, 0, 1);
        // A dot product above 0.99 keeps the body within about 8 degrees of A in the horizontal
        // plane, and a zero y in forward keeps it upright.
        Assert.True(forward.x * toA.x + forward.z * toA.z > 0.99f);
        Assert.Equal(0f, forward.y, 3);
        Vector3 headToA = (scene.playerA.transform.position - look.head.transform.position).normalized;
        Vector3 headForward = look.head.transform.rotation * new Vector3(0, 0, 1);
        // The head check counts y as well, so the head must also pitch toward A.
        Assert.True(headForward.x * headToA.x + headForward.y * headToA.y + headForward.z * headToA.z > 0.99f);

        Animator animator = scene.playerB.GetComponent<Animator>();
        look.changeWaypoint(new Vector3(12, 0, -2));
        look.moving = true;
        scene.run(0.1f);
        Assert.True(animator.GetBool("isWalking"));
        scene.run(0.4f);
        // Half a second in all brings B to the waypoint, and the walking flag drops on arrival.
        near(new Vector3(12, 0, -2), scene.playerB.transform.position);
        Assert.False(animator.GetBool("isWalking"));

        // A second waypoint is glided to as well, not jumped to
        look.changeWaypoint(new Vector3(8, 0, 2));
        scene.run(0.05f);
        // After 0.05 s of moving from x 12 toward x 8, B has covered less than 3 units.
        Assert.True(scene.playerB.transform.position.x > 9f);
        scene.run(0.5f);
        near(new Vector3(8, 0, 2), scene.playerB.transform.position);
    }

    [Fact]
    public void bSpinsAroundWhileRotationOverHimIsActive()
    {
        // Nine answers leave ORDER/DISORDER, and Droite picks DISORDER, so B's rotation changes
        // within 0.1 s.
        answers("GGGGGGGGG", "000000000");
        answer("Droite", 0, 0.1f);
        Quaternion before = scene.playerB.transform.rotation;
        scene.run(0.1f);
        Assert.True(scene.playerB.GetComponent<RotationOverHim>().active);
        Assert.NotEqual(before.w, scene.playerB.transform.rotation.w, 3);

        answer("Gauche", 0, 0.1f);
        before = scene.playerB.transform.rotation;
        scene.run(0.5f);
        Assert.Equal(before.w, scene.playerB.transform.rotation.w, 5);
        Assert.Equal(before.y, scene.playerB.transform.rotation.y, 5);
    }

    [Fact]
    public void theAnswersSetBsAnimatorStates()
    {
        Animator animator = scene.playerB.GetComponent<Animator>();
        // The fifth answer, ALONE, starts waving. CHILDHOOD then swaps waving for happy, and
        // REALITY swaps happy for reacting.
        answers("GGGGG", "00000");
        Assert.True(animator.GetBool("isWaving"));
        answer("Gauche");
        Assert.False(animator.GetBool("isWaving"));
        Assert.True(animator.GetBool("isHappy"));
        answer("Droite");
        Assert.False(animator.GetBool("isHappy"));
        Assert.True(animator.GetBool("isReacting"));
    }
}
