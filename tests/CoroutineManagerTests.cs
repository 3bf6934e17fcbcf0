using System.Collections;
using fatality;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CoroutineManagerTests
{
    [Fact]
    public void BeginRunsARoutineOverFramesAndEndStopsIt()
    {
        Engine.Reset();
        new GameObject("Host").AddComponent<CoroutineManager>();
        int steps = 0;
        IEnumerator Count()
        {
            while (true)
            {
                steps++;
                yield return null;
            }
        }

        Coroutine coroutine = CoroutineManager.instance.BeginCoroutine(Count());
        Engine.RunFrame(0.1f);
        Engine.RunFrame(0.1f);
        // One step runs at the begin call, up to the first yield, and one more runs on each of the
        // two frames: 1 + 2 = 3.
        Assert.Equal(3, steps);
        CoroutineManager.instance.EndCoroutine(coroutine);
        Engine.RunFrame(0.1f);
        Assert.Equal(3, steps);
    }
}
