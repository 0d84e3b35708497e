// Starts the game at scene 0 and runs the commands read from standard input, one a line.
Host.Begin();
string line;
while ((line = System.Console.ReadLine()) != null)
    Host.Do(line);
