/*
 * Builds an office extension with two file types and sets the converter command through the first
 * one. It prints the names, types and worker, then tries an argument string that is too long.
 */
using System;
using PELDEBEX.ServerCluster.Rip.PrintManager;

Extension office = new Extension(ConverterType.MSOffice);
office.Name = "office";
office.Worker.Id = Guid.NewGuid();
office.Worker.FriendlyAppName = "Office converter";
office.FileTypes.Add(new FileType("doc", office));
office.FileTypes.Add(new FileType("xls", office));
office.FileTypes[0].ExePath = "/usr/bin/office-convert";
office.FileTypes[0].Arguments = "--print";

Console.WriteLine("Extension names: " + office.ExtensionNames);
foreach (FileType fileType in office.FileTypes)
    Console.WriteLine(fileType.ExtName + " -> " + fileType.Type);
Console.WriteLine("Worker: " + office.Worker);
Console.WriteLine("Worker id: " + office.WorkerId);
try
{
    // 33 is one past the 32-character limit the tests expect for Worker.Args, so this setter is
    // expected to throw.
    office.FileTypes[1].Arguments = new string('x', 33);
}
catch (ArgumentOutOfRangeException)
{
    Console.WriteLine("Arguments of 33 characters refused; kept: " + office.Worker.Args);
}
