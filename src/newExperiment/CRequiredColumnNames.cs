using System;

namespace microArray.newExperiment {
    public class CRequiredColumnNames {
        private string[] arrNames = new string[] {"<none>", "ID", "Block", "Row", "Column", "F635", "B635", "F532", "B532", "F635 - B635", "F532 - B532", "Flags"};

        public CRequiredColumnNames() {
        }

        public string[] getColumnNames() {
            // Returns the field itself, so changes a caller makes to the array show up in later
            // calls on this instance.
            return arrNames;
        }
    }
}
