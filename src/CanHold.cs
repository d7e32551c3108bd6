/*
 * Gives a Holdable whose seven overrides all have empty bodies, so preparing, holding, moving and
 * ending add no behaviour of their own.
 */
using UnityEngine;

public class CanHold : Holdable
{
    public override void Prepare()
    {
        // Don't do anything now
    }

    public override void StartHold()
    {
    }

    public override void Holding()
    {
    }

    public override void Moving()
    {
    }

    public override void EndMove()
    {
    }

    public override void FinishHold()
    {
    }

    public override void End()
    {
    }
}
