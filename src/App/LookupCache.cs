/*
 * Declares two static Hashtables that every use of this class shares.
 */
using System.Collections;

namespace App
{
     internal sealed class LookupCache {

        private static readonly Hashtable primaryCache = new Hashtable();
        private static readonly Hashtable secondaryCache = new Hashtable();
    }
}
