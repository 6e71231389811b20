// Stands in for the COM client, which these machines lack: it creates a writer by its ProgId, as
// a COM client would, and writes a short document through IMrOffice.
// Usage: dotnet run --project example -- <ProgId> <output path>
using System;
using System.Linq;
using System.Runtime.InteropServices;
using MrOfficeWriter;

if (args.Length != 2)
{
    Console.Error.WriteLine("usage: <ProgId> <output path>");
    return 1;
}

Type type = typeof(IMrOffice).Assembly.GetTypes()
    .FirstOrDefault(t => t.GetCustomAttributes(typeof(ProgIdAttribute), false)
        .Cast<ProgIdAttribute>().Any(a => a.Value == args[0]));
if (type == null)
{
    Console.Error.WriteLine($"no class has the ProgId {args[0]}");
    return 1;
}

IMrOffice writer = (IMrOffice)Activator.CreateInstance(type);
if (!writer.WriteDocOpen(args[1]))
{
    Console.Error.WriteLine($"cannot open {args[1]}");
    return 1;
}
writer.WriteDocParagraphText("First line");
writer.WriteDocParagraphText("Second line");

// 2 x 3 table whose first two cells are merged.
writer.WriteStartDocTable(2, 3, 9000, new ushort[] { 1, 1, 0, 0, 0, 0 });
string[] texts = { "Merged", null, "C", "D", "E", "F" };
for (int i = 0; i < texts.Length; i++)
{
    if (i % 3 == 0)
    {
        writer.WriteDocTableRow();
    }
    writer.WriteDocTableCell(3000);
    if (texts[i] != null)
    {
        writer.WriteDocParagraphText(texts[i]);
    }
}
writer.WriteEndDocTable();

writer.WriteDocParagraphText("After the table");
writer.WriteDocClose();
Console.WriteLine(args[1]);
return 0;
