/*
 * Runs commands typed into the menu terminal. Each command either loads a preset by name or sets
 * one existing SettingsScript variable, parsed to that variable's current type. After all commands
 * the main menu's preset text is refreshed and the input is cleared.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;

public class menuInputTerminalController : MonoBehaviour
{
    public GameObject terminalInputField;
    public GameObject MainMenu;

    public void submitTerminal()
    {
        // Reads the text shown by the field's text component, then clears the input field on this
        // object.
        string contents = terminalInputField.GetComponent<TextMeshProUGUI>().text;
        GetComponent<TMP_InputField>().text = "";

        Debug.Log(contents);

        //commands 
        foreach (string a in contents.Replace('\n', ' ').Replace('\r', ' ').Split(';').Select(c => c.Trim()))
        {
            // Line breaks became spaces above, so commands need ';' between them: "worldSize 30;
            // load easy mode" yields "worldSize 30" and "load easy mode". Splitting at single
            // spaces leaves empty words for repeated spaces, removed next.
            string[] args = a.Split(' ');
            // remove any null or emptystring elements
            List<string> temp = new List<string>();

            foreach (string item in args)
            {
                if (!string.IsNullOrEmpty(item))
                    temp.Add(item);
            }
            args = temp.ToArray();

            Debug.LogFormat("command: {0}", a);

            // Commands of one word or none, such as the empty one after a trailing ';', are
            // skipped silently.
            if (args.Length > 1)
            {
                // Each command is trimmed, so "load" matches after a ';' too; everything after
                // "load " is taken as the name, spaces and all.
                if (a.StartsWith("load "))
                {
                    Debug.LogFormat("loading the preset: {0}", a.Remove(0, 5));
                    MainMenu.GetComponent<MainMenuScript>().loadPreset(a.Remove(0, 5));
                }
                else if (args.Length == 2)
                {

                    Debug.LogFormat("command: {0}. components: `{1}` and `{2}`", a, args[0], args[1]);

                    // Anything other than "load" needs exactly a name and a value; a name not in
                    // Vars is skipped without a message.
                    if (SettingsScript.Instance.Vars.Contains(args[0]))
                    {
                        Debug.LogFormat("updating variable `{0}` to value `{1}`", args[0], args[1]);

                        Debug.Log(SettingsScript.Instance.Vars[args[0]].GetType());

                        // check the type of the value we're trying to update first
                        string curr = SettingsScript.Instance.Vars[args[0]].GetType().ToString();
                        // Only float, int and bool variables are updated; values of other types
                        // fall through unchanged. Trim strips zero-width space characters from the
                        // ends of the value, and float.TryParse follows the current culture's
                        // decimal separator.
                        switch(curr)
                        {
                            case "System.Single":
                                // result here is false if the parsing fails
                                if (float.TryParse(args[1].Trim('\u200B'), out float res1))
                                    SettingsScript.Instance.Vars[args[0]] = res1;
                                else
                                    Debug.Log("ERROR PARSING INPUTTED VALUE");
                                break;
                            case "System.Int32":
                                if (int.TryParse(args[1].Trim('\u200B'), out int res2))
                                    SettingsScript.Instance.Vars[args[0]] = res2;
                                else
                                    Debug.Log("ERROR PARSING INPUTTED VALUE");
                                break;
                            case "System.Boolean":
                                if (bool.TryParse(args[1].Trim('\u200B'), out bool res3))
                                    SettingsScript.Instance.Vars[args[0]] = res3;
                                else
                                    Debug.Log("ERROR PARSING INPUTTED VALUE");
                                break;
                        }

                        
                    }
                }
                else
                {
                    Debug.LogFormat("error: 2 arguments were not supplied. command: `{0}`", a);
                }
            }
        }
        MainMenu.GetComponent<MainMenuScript>().updatePresetText();
        GetComponent<TMP_InputField>().text = "";
    }
}
