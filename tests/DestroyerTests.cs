// Tests of a script of src/ run through the stand-in's frames.
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DestroyerTests
{
    [Fact]
    public void DestroyerRemovesItsObjectOnceItsTimerHasRunOut()
    {
        System.Console.SetError(TextWriter.Null);
        Engine.Register("Empty", () => { });
        Engine.Load("Empty");
        var g = new GameObject("Smoke");
        g.AddComponent<Destroyer>().timer = 1;
        Engine.Run(0.9f);
        Assert.True(g != null);
        Engine.Run(0.2f);
        Assert.True(g == null);
    }
}
