/*
 * Declares an attribute whose constructor takes one string and discards it.
 */
using System;
using System.Windows.Forms;

namespace App
{
    class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
