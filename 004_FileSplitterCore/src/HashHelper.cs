/*
 * Maps a string id to a bucket number in the range 0 to buckets-1, using the first four bytes of
 * its SHA-256 hash. The same id always lands in the same bucket.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace FileSplitter.Core
{
    public class HashHelper
    {
        SHA256 sha256;
        int numOfBuckets;
        public HashHelper(int buckets)
        {
            sha256 = SHA256.Create();
            this.numOfBuckets = buckets;
        }

        public int GetBucket(string id)
        {
            var computedHash = sha256.ComputeHash(Encoding.UTF8.GetBytes(id));
            // The value is widened to long before Math.Abs, so an Int32.MinValue result cannot
            // overflow. For example, -7 with 3 buckets gives 7 % 3 = 1.
            var val  =Math.Abs( (long)BitConverter.ToInt32(computedHash,0));
            return (int)(val%numOfBuckets);
        }
        
    }
}
