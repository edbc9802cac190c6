/*
 * Fulfils the ABHero contract with no behaviour: Build does nothing, and both coroutines end
 * immediately.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ApolloHero : ABHero
{
    public override void Build(GameObject target, gridState state)
    {
    }

    public override IEnumerator Move(GameObject target)
    {
        yield break;
    }

    public override IEnumerator Win()
    {
        yield break;
    }
}
