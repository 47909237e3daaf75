using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The host's part: starts at level 0, runs one command a line from standard input through the
// frame loop and prints a status after each.
Levels.Start(0);
var seen = Engine.Objects();
var foes = new List<GameObject>();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 1 && words[0] == "gizmos")
    {
        Engine.DrawGizmos();
    }
    else if (words.Length == 3 && words[0] == "mouse" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
        && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
    {
        Input.mousePosition = new Vector3(x, y, 0);
    }
    else if (words.Length == 2 && int.TryParse(words[1], out int frames) && frames >= 0 && Keys(words[0]) is HashSet<KeyCode> keys)
    {
        Input.held.Clear();
        Input.held.UnionWith(keys);
        for (int i = 0; i < frames && !Engine.quit; i++) Engine.Step();
    }
    else
    {
        Console.WriteLine("cannot read: " + line);
        continue;
    }
    Status();
}
if (Engine.quit) Console.WriteLine("quit");

// KEYS joined with +, or - for none; null for a key it does not know.
static HashSet<KeyCode> Keys(string text)
{
    var keys = new HashSet<KeyCode>();
    if (text == "-") return keys;
    foreach (var name in text.Split('+'))
    {
        if (!new[] { "A", "D", "W", "S", "Space", "Escape", "Mouse0" }.Contains(name)) return null;
        keys.Add(Enum.Parse<KeyCode>(name));
    }
    return keys;
}

void Status()
{
    Console.WriteLine($"frame {Engine.frame} level {Engine.level}");
    var player = GameObject.FindGameObjectWithTag("Player");
    if (player != null)
    {
        var health = player.GetComponent<Player_Health>();
        Console.WriteLine($"player {player.transform.position} animation {player.GetComponent<Char_Sprite_Controller>().Animation_Index} health {health.Health} cooldown {health.cooldown:0.##}");
        var guns = player.GetComponentInChildren<Gun_List>();
        var gun = guns.Guns[guns.Index].GetComponent<abstract_Gun>();
        Console.WriteLine($"gun {guns.Index} ammo {gun.ammo} rounds {gun.rounds}" + (gun is Water_Gun water ? $" am {water.am:0.##}" : ""));
    }
    var now = Engine.Objects();
    foes.AddRange(now.Where(g => !foes.Contains(g) && (g.GetComponent<script_enemy>() != null || g.GetComponent<script_soldier>() != null)));
    foreach (var foe in foes)
    {
        if (foe == null) Console.WriteLine($"{foe.name} gone");
        else if (foe.GetComponent<script_enemy>() is script_enemy enemy) Console.WriteLine($"{foe.name} {foe.transform.position} {enemy.state} health {enemy.health}");
        else if (foe.GetComponent<script_soldier>() is script_soldier soldier) Console.WriteLine($"{foe.name} {foe.transform.position} {soldier.state} health {soldier.health}");
    }
    foes.RemoveAll(f => f == null);
    var appeared = now.Except(seen).Select(g => g.name).ToList();
    var went = seen.Except(now).Select(g => g.name).ToList();
    if (appeared.Count > 0) Console.WriteLine("appeared: " + string.Join(", ", appeared));
    if (went.Count > 0) Console.WriteLine("went: " + string.Join(", ", went));
    seen = now;
    foreach (var drawn in Engine.drawn) Console.WriteLine("drawn: " + drawn);
    foreach (var logged in Engine.log) Console.WriteLine("log: " + logged);
    Engine.log.Clear();
}
