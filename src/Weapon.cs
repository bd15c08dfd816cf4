/*
 * Base class for a weapon that tracks ammo as unsigned counts and reloads over time. Shoot spends
 * ammoPerShoot rounds per shot and calls Reload once the magazine is empty. Reload sets a
 * countdown from reloadTime and runs the ReloadProcess coroutine, which ticks the countdown down
 * once a second and then refills to maxAmmoCount. While isOnReloading is set, Shoot on an empty
 * magazine only logs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class Weapon : MonoBehaviour
{
    [Header("Weapon Parameters")]
    public AmmoType currentAmmoType;
    public uint maxAmmoCount;
    public float reloadTime;
    public float shootRange;
    public float shootDelay;
    public float accuracyRange;
    public uint ammoPerShoot;
    public bool oneHandedWeapon;
    public bool isOnReloading;

    private float _currentReloadTime;
    private uint _ammo_count;

    [Header("Vibration Parameters")]
    public uint reloadProcessVibrateCount;
    public uint reloadProcessVibrateTime;
    public uint reloadFinishedVibrateCount;
    public uint reloadFinishedVibrateTime;
    public uint shootVibrateCount;
    public uint shootVibrateTime;

    [Header("Customization")]
    public Color32 readyLightColor;
    public Color32 busyLightColor;

    public float GetReloadTime()
    {
        return _currentReloadTime;
    }

    public uint GetCurrentAmmoCount()
    {
        return _ammo_count;
    }

    private float DecreaseReloadTime(float value)
    {
        _currentReloadTime -= value;
        if (_currentReloadTime < 0)
        {
            _currentReloadTime = 0;
        }
        return _currentReloadTime;
    }

    public virtual void SetFullAmmo()
    {
        _ammo_count = maxAmmoCount;
    }

    /// <summary>
    /// Clamps at maxAmmoCount: with a maximum of 30 and 25 loaded, adding 10 gives 30.
    /// </summary>
    public virtual uint IncreaceCurrentAmmoCount(uint count)
    {
        if (_ammo_count + count > maxAmmoCount)
        {
            _ammo_count = maxAmmoCount;
            return _ammo_count;
        }

        _ammo_count += count;
        return _ammo_count;
    }

    public virtual uint DecreaceCurrentAmmoCount()
    {
        // When fewer rounds than ammoPerShoot remain, the count is set to 0 instead of subtracted,
        // since uint subtraction would wrap. With 2 left and 3 per shot, the result is 0.
        if (_ammo_count >= ammoPerShoot)
        {
            _ammo_count -= ammoPerShoot;
            return _ammo_count;
        }
        _ammo_count = 0;
        return _ammo_count;
    }

    private void SetReloadTime()
    {
        _currentReloadTime = reloadTime;
        isOnReloading = true;
    }

    /// <summary>
    /// A shot fires while any round is left; with none left, the call starts a reload instead of
    /// firing.
    /// </summary>
    public virtual void Shoot()
    {
        if (_ammo_count > 0)
        {
            DecreaceCurrentAmmoCount();
            SendShootToServer();

            if (_ammo_count < 1)
            {
                Reload();
            }
        }
        else
        {
            if (!isOnReloading)
            {
                Reload();
            }
            else
            {
                Debug.Log("Reloading...");
            }
        }
    }

    public virtual void Reload()
    {
        SetReloadTime();
        StartCoroutine(ReloadProcess(
            (count, time) =>
            {
                PlayVibrate(count, time);
            }));
    }

    public virtual void ChangeAmmoType(AmmoType type)
    {

    }

    /// <summary>
    /// Each concrete weapon supplies how a colour is shown.
    /// </summary>
    public abstract void SetColor(Color32 color);

    IEnumerator ReloadProcess(System.Action<uint, float> vibrate)
    {
        // The countdown drops in whole seconds, so the wait rounds up: a reloadTime of 2.5 goes
        // 1.5, 0.5, 0 and takes three seconds. There is one vibrate call per tick.
        while (_currentReloadTime > 0)
        {
            yield return new WaitForSeconds(1);
            vibrate(1, 1);
            DecreaseReloadTime(1);
            Debug.Log(_currentReloadTime);
        }

        // Ammo stays at its old count until the countdown ends and is only refilled here.
        isOnReloading = false;
        SetFullAmmo();
    }

    void PlayVibrate(uint count, float time)
    {

    }

    public virtual void SendShootToServer()
    {

    }

    public enum AmmoType
    {
        Bullet
    }
}
