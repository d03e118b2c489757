/*
 * Builds the text of a C program for the nds.h and maxmod9.h libraries by appending fragments to
 * the one static source string. Each helper appends one fragment, so the order of calls is the
 * order of the emitted C. Opening helpers leave a brace open that a later "}" helper must close.
 * Main appends the start of main and writes the string out once, so later fragments never reach
 * the file.
 */
using System;
using System.IO;

namespace Build
{
    internal class Program
    {
        /// <summary>
        /// Wraps emitted C string literals; the text between the quotes goes in as is, without
        /// escaping.
        /// </summary>
        private static char quote = '"';

        /// <summary>
        /// Declares the Stylus, topScreen and bottomScreen globals, which later fragments name
        /// directly.
        /// </summary>
        private static string source = "#include <nds.h>\n#include <maxmod9.h>\n#include \"soundbank.h\"\n#include \"soundbank_bin.h\"\n#include <stdio.h>\n touchPosition Stylus;  PrintConsole topScreen; PrintConsole bottomScreen;  ";

        private static void Main(string[] args)
        {
            // Opens main's body without closing it; the closing brace has to come from a later
            // fragment.
            source = source + "int main(void) {  consoleDemoInit();  swiWaitForVBlank(); mmInitDefaultMem((mm_addr)soundbank_bin); ";
            // WriteAllText replaces any existing file at this fixed path and throws if the folder
            // does not exist.
            File.WriteAllText("C:\\DSAppStudio\\Temp\\source\\template.c", source);
        }

        private static void displayvar(int x, int y, string variable, string screen)
        {
            // The escape moves the cursor, row first: x=3, y=5 gives ESC[5;3H. %04i pads the value
            // to four digits, so 42 prints as 0042. The screen must be "top" or "bottom" to form a
            // declared console name.
            source = source + " consoleSelect(&" + screen + "Screen); iprintf(" + quote + "\u001b[" + y + ";" + x + "H%04i" + quote + "," + variable + ");";
        }

        private static void say(int x, int y, string text, string screen)
        {
            source = source + " consoleSelect(&" + screen + "Screen); iprintf(" + quote + "\u001b[" + y + ";" + x + "H" + text + quote + ");";
        }

        private static void say(string text)
        {
            // With no position given, text always goes to the bottom console at its current
            // cursor.
            source = source + " consoleSelect(&bottomScreen); iprintf(" + quote + text + quote + ");";
        }

        private static void start2D(int sizex, int sizey)
        {
            // The two consoles differ only in the first boolean. BgSize_T_ is built from the
            // numbers, so sizex=256 and sizey=256 give BgSize_T_256x256, and it has to name an
            // existing constant.
            source = source + "videoSetMode(MODE_5_2D); vramSetBankA(VRAM_A_MAIN_BG_0x06000000); consoleInit(&topScreen, 3,BgType_Text4bpp, BgSize_T_" + sizex + "x" + sizey + ", 31, 0, true, true);  consoleInit(&bottomScreen, 3,BgType_Text4bpp, BgSize_T_" + sizex + "x" + sizey + ", 31, 0, false, true);  ";
        }

        private static void start3D(int sizex, int sizey)
        {
            source = source + "videoSetMode(MODE_0_3D); vramSetBankA(VRAM_A_MAIN_BG_0x06000000);  consoleInit(&topScreen, 3,BgType_Text4bpp, BgSize_T_" + sizex + "x" + sizey + ", 31, 0, true, true);  consoleInit(&bottomScreen, 3,BgType_Text4bpp, BgSize_T_" + sizex + "x" + sizey + ", 31, 0, false, true); ";
        }

        private static void createform(string roomname)
        {
            // endif, endloop and endfunction all emit the same "}", so any of them closes this
            // body.
            source = source + "int " + roomname + "(void){";
        }

        private static void startform(string roomname)
        {
            // The name must match a function emitted earlier, or the C will not compile.
            source = source + roomname + "();";
        }

        private static void clear()
        {
            source = source + "consoleClear();";
        }

        private static void wait()
        {
            // Code emitted after this in the same block never runs on the device.
            source = source + "while(1) {}";
        }

        private static void endif()
        {
            source = source + "}";
        }

        private static void loop()
        {
            source = source + "while(1) {";
        }

        private static void endloop()
        {
            source = source + "}";
        }

        private static void function(string name)
        {
            source = source + "int " + name + "() {";
        }

        private static void endfunction()
        {
            source = source + "}";
        }

        private static void runfunction(string name)
        {
            source = source + name + "();";
        }

        private static void ifbuttonpressed(string button)
        {
            // scanKeys refreshes the key state that keysDown reads; "A" becomes KEY_A. keysDown
            // fires only on the frame the press starts.
            source = source + "scanKeys(); touchRead(&Stylus);  if ( keysDown() & KEY_" + button + "){  ";
        }

        private static void ifbuttonheld(string button)
        {
            source = source + "scanKeys(); touchRead(&Stylus);  if ( keysHeld() & KEY_" + button + "){  ";
        }

        private static void ifstyluspressed(int x, int y)
        {
            // Needs an exact pixel match: x=10, y=20 fires only for a touch at exactly (10,20).
            source = source + " scanKeys(); touchRead(&Stylus);  if(Stylus.px == " + x + " && Stylus.py == " + y + " && keysDown() & KEY_TOUCH){  ";
        }

        private static void drawbackground(int index, int layer, string name)
        {
            // Each call declares bg plus the index, so two calls in one scope need different
            // indexes. 256*256 bytes is one byte per pixel; 256*2 is 256 palette entries of two
            // bytes each.
            source = source + "  int bg" + index + " = bgInit(" + layer + ", BgType_Bmp8, BgSize_B8_256x256, 0,0); dmaCopy(" + name + "Bitmap, bgGetGfxPtr(bg" + index + "), 256*256); dmaCopy(" + name + "Pal, BG_PALETTE, 256*2); ";
        }

        private static void ifstyluspressed()
        {
            source = source + " scanKeys(); touchRead(&Stylus);  if(keysDown() & KEY_TOUCH){  ";
        }

        private static void ifstylusheld()
        {
            source = source + " scanKeys(); touchRead(&Stylus);  if(keysHeld() & KEY_TOUCH){  ";
        }

        private static void ifstylusheld(int x, int y)
        {
            source = source + " scanKeys(); touchRead(&Stylus);  if(Stylus.px == " + x + " && Stylus.py == " + y + " && keysHeld() & KEY_TOUCH){  ";
        }

        private static void Int(string name, int value)
        {
            source = source + "int " + name + " = " + value + "; ";
        }

        private static void Int(string name, string assignmentOperator, int value)
        {
            // The operator is placed between the name and the value, for example "=".
            source = source + name + assignmentOperator + " " + value + "; ";
        }

        private static void String(string name, string value)
        {
            // Declares a char pointer set to a string literal.
            source = source + "char* " + name + " =  " + quote + value + quote + "; ";
        }

        private static void String(string name, string assignmentOperator, string value)
        {
            source = source + name + assignmentOperator + " " + quote + value + quote + "; ";
        }

        private static void playsound(string name)
        {
            // With name "jump" this emits jump2 = mmEffectEx(&jump); a variable named jump2 must
            // already exist in the C.
            source = source + " " + name + "2 = mmEffectEx(&" + name + "); ";
        }
    }
}
