/*
 * Serializable record of a product's name, id and consumable flag.
 */
using System;

namespace Sdkbox
{
    [Serializable]
    public struct ProductDescription
    {
        public string name;
        public string id;
        public bool consumable;
    }
}
