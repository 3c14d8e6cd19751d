using UnityEngine;
using System; //This is required for IntPtr
using System.Runtime.InteropServices; //Required for DllImport

/// <summary>
/// Minimizes the window 
/// </summary>
public class Minimize : MonoBehaviour
{
    //Minimize the Program through comands
    [DllImport("user32.dll")] //Knows the file directory to get the functions from external library
    static extern bool ShowWindow(IntPtr hwnd, int nCmdShow); //external function for minimizing the program
    [DllImport("user32.dll")]
    static extern IntPtr GetActiveWindow(); //Get the current active window, becouse Unity tends to have multiple windows

    public void OnMinimizeButtonClick()
    {
        // 2 is the Windows show command that minimizes the active window. This only works on
        // Windows.
        ShowWindow(GetActiveWindow(), 2); //number for minimize
    }
}
