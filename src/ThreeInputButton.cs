/*
 * Serializable data holding two titles and a starting page number.
 */
using System;

[Serializable]
public class ThreeInputButton
{
    public string FirstTitle;
    public string SecondTitle;
    public int Startingpage;
}
