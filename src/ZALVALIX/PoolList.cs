/*
 * Names the pooled object kinds, numbered from 0 (Arrow) in declaration order.
 */
using UnityEngine;

namespace ZALVALIX
{
    public enum PoolList{
        Arrow,Lightning,Hit,ArrowHit,LightningHit,RedLightning
    }
}
