using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts clean, with the menu loaded by the example host, and reads what the game logs.
public abstract class HostTest
{
    readonly StringWriter m_Log = new StringWriter();

    protected HostTest()
    {
        EngineLoop.Reset();
        Console.SetOut(m_Log);
        Host.Start();
    }

    protected static void Run(params string[] lines) => Array.ForEach(lines, Host.Run);

    protected int Count(string text) => m_Log.ToString().Split(text).Length - 1;

    protected static Transform Find(string name) => GameObject.Find(name)?.transform;
}
