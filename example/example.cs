#:project ../src/aprc_ws_lecturaws.csproj
// Posts the JSON (second argument) to the address (first argument) and prints the reply and the error.
using System;
using GeneXus.Programs;

new aprc_ws_lecturaws().execute(args[1], args[0], out string result, out string error);
Console.WriteLine("result: " + result);
Console.WriteLine("error: " + error);
