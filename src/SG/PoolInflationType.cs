/*
 * Defines how a pool grows when it needs more objects.
 */
using UnityEngine;

namespace SG
{
    //池子扩建方式
    public enum PoolInflationType
    {
        INCREMENT,    //按数量扩建
        DOUBLE        //按池子大小乘以2扩建
    }
}
