// The start: builds the scene and reads typed commands, one per line (see README.md).
using System;

var sahne = new Sahne();
Console.WriteLine("scene ready: type commands (frames N, click NAME, show, quit, ...)");
string satir;
while ((satir = Console.ReadLine()) != null)
{
    try
    {
        if (!sahne.Komut(satir)) break;
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + e.Message);
    }
}
