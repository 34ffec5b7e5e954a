/*
 * Holds a mutable pair of an integer index and a string name, exposed through plain get/set
 * properties over private fields that are never validated.
 */
using System.Windows.Forms;
namespace eConnections
{
    internal class cFieldValues
    {
        private int index_;
        private string name_;
        public int index
        {
            get
            {
                return index_;
            }
            set
            {
                index_ = value;
            }
        }
        public string name
        {
            get
            {
                return name_;
            }
            set
            {
                name_ = value;
            }
        }
    }
}
