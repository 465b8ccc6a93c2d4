/*
 * Reads three error texts from an XML file into a list and hands them out by index. Loading walks
 * the file with a streaming reader, pairing the name of each message element with its text, then
 * keeps the texts in the order they appear in the file. The public static numbers are list
 * indices, so they match only when the file holds ErrorTitle, MissingWorkName and UnexceptedError
 * in that order.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Munka {
    public class ManageErrorMessage{
        public static int ErrorTitle = 0;
        public static int MissingWorkName = 1;
        public static int UnexceptedError = 2;

        private List<string> Messages;

        /// <summary>
        /// Letrehoz egy ManageErrorMessage peldanyt
        /// </summary>
        /// <param name="FileName">Üzenetek fájl helye és neve. Valószínűleg a ProgramMessages.xml</param>
        public ManageErrorMessage(string FileName) {    	
            Messages = new List<string>();
            try {
                LoadErrorMessagesFromXML(FileName);
            }
            catch {
                throw new FileNotFoundException();
            }
        }

        private void LoadErrorMessagesFromXML(string FileName) {
            bool isErrorMessage = false;
            // Node and Value are indexed by text node count; a file with more than 100 text nodes
            // runs past them, and the constructor reports that as FileNotFoundException.
            string[] Node = new string[100];
            string[] Value = new string[100];
            int LineNumber = 0;

            if (File.Exists(FileName)) {
                XmlTextReader XR1 = new XmlTextReader(FileName);
                XR1.XmlResolver = null;

                while (XR1.Read()) {
                    switch (XR1.NodeType) {
                        case XmlNodeType.Element:
                            // Node and Value share the index LineNumber, which moves on at every
                            // text node. A message element sets the flag first, so its own name
                            // is recorded at the index where its text follows.
                            if (XR1.Name == "ErrorTitle" || XR1.Name == "MissingWorkName" || XR1.Name == "UnexceptedError")
                                isErrorMessage = true;
                            if (isErrorMessage)
                                Node[LineNumber] = XR1.Name;
                            break;
                        case XmlNodeType.Text:
                            if (isErrorMessage)
                                Value[LineNumber] = XR1.Value;
                            LineNumber++;

                            break;
                        case XmlNodeType.EndElement:
                            // Leaving a message element clears the flag, so text after it is
                            // counted but not stored.
                            if (isErrorMessage && XR1.Name == "ErrorTitle")
                                isErrorMessage = false;
                            if (isErrorMessage && XR1.Name == "MissingWorkName")
                                isErrorMessage = false;
                            if (isErrorMessage && XR1.Name == "UnexceptedError")
                                isErrorMessage = false;
                            break;
                        case XmlNodeType.Attribute:
                            break;
                    }
                }
                XR1.Close();
                // Slots for non-message text stay null in Node and are skipped, so only the three
                // message names add to the list, once per occurrence.
                for (int i = 0; i < LineNumber; i++) {
                    switch (Node[i]) {
                        case "ErrorTitle":
                            Messages.Add(Value[i]);
                            break;
                        case "MissingWorkName":
                            Messages.Add(Value[i]);
                            break;
                        case "UnexceptedError":
                            Messages.Add(Value[i]);
                            break;
                    }
                }
            }
            else
                throw new FileNotFoundException();
        }

        public string GetMessages(int ErrorType) {
            // An index past the number of loaded messages throws ArgumentOutOfRangeException.
            return Messages[ErrorType];
        }
    }
}
