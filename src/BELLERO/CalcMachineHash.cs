/*
 * Derives a machine fingerprint from one network adapter's physical address. Adapters are sorted
 * so that a preferred one comes first. Its address bytes are then hashed with MD5, and the hash is
 * returned as Base64. ActivateManager compares this string with the stored machine code.
 */
using System;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace BELLERO
{
    class CalcMachineHash
    {
        protected static int TypeWeight(NetworkInterface x)
        {
            // Value 6 is NetworkInterfaceType.Ethernet, which gets weight 0 and sorts first; other
            // types follow in the order of their enum values.
            int t = (int)x.NetworkInterfaceType;
            int wan = 6;
            if (t == wan) { return 0; }
            return t + 1;
        }

        protected static int MacLenWeight(byte[] bytes)
        {
            int n = bytes.Length;
            // Six-byte addresses sort before addresses of any other length.
            if (n == 6) { return 0; }
            return n + 1;
        }

        public static int CompareForMachineHash(NetworkInterface x, NetworkInterface y)
        {
            if (x == null) { return y == null ? 0 : 1; }
            if (y == null) { return -1; }
            int a = CompareUtil.Compare(TypeWeight(x), TypeWeight(y));
            if (a != 0) { return a; }
            byte[] xb = x.GetPhysicalAddress().GetAddressBytes();
            byte[] yb = y.GetPhysicalAddress().GetAddressBytes();
            a = CompareUtil.Compare(MacLenWeight(xb), MacLenWeight(yb));
            if (a != 0) { return a; }
            // The comparison is negated, so among equal weights the larger address comes first.
            return -ByteUtil.Compare(xb, yb);
        }

        public byte[] CalcData()
        {
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            Array.Sort(nics, CompareForMachineHash);
            // Without interfaces there is no data, so CalcHash returns null and CalcHash64 returns
            // an empty string.
            if (nics.Length == 0) { return null; }
            return nics[0].GetPhysicalAddress().GetAddressBytes();
        }


        public byte[] CalcHash()
        {
            byte[] data = CalcData();
            if (data == null) { return null; }
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            return md5.ComputeHash(data);
        }

        public string CalcHash64()
        {
            byte[] h = CalcHash();
            if (h == null) { return ""; }
            return Convert.ToBase64String(h);
        }
    }
}
