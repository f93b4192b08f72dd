// Plays the control processor's part for NOTICE_TILE_MESSAGE_BUILDER: loads the module, then reads
// lines "NAME value" from standard input and drives the input of that name through the stand-in
// runtime. Each text that the module writes to MESSAGEOUT is printed.
using System;
using System.Collections.Generic;
using Crestron.Logos.SplusObjects;
using UserModule_NOTICE_TILE_MESSAGE_BUILDER;

var module = new UserModuleClass_NOTICE_TILE_MESSAGE_BUILDER("NoticeTile", "1", CrestronStringEncoding.eEncodingASCII);
module.LogosSplusInitialize();
module.LogosSimplSharpInitialize();
module.m_StringOutputList[0].Written += text => Console.WriteLine(text.TrimEnd('\n'));

var serialJoins = new Dictionary<string, uint> { ["TITLE"] = 0, ["MESSAGE"] = 1, ["PRIORITY"] = 2 };
var analogJoins = new Dictionary<string, uint> { ["TTL"] = 3 };
var digitalJoins = new Dictionary<string, uint> { ["SENSITIVE"] = 0, ["SEND"] = 1 };

string line;
while ((line = Console.ReadLine()) != null)
{
    var parts = line.Split(' ', 2);
    var value = parts.Length > 1 ? parts[1] : string.Empty;
    if (serialJoins.TryGetValue(parts[0], out var join))
        module.m_StringInputList[join].Drive(value);
    else if (analogJoins.TryGetValue(parts[0], out join))
        module.m_AnalogInputList[join].Drive(ushort.Parse(value));
    else if (digitalJoins.TryGetValue(parts[0], out join))
        module.m_DigitalInputList[join].Drive(value == "1");
    else if (line.Trim().Length > 0)
        Console.Error.WriteLine("Unknown input: " + parts[0]);
}
