/*
 * Checks Gun's ammo count and reload through a subclass that counts shots instead of sending them
 * to the server. Each test gets a fresh gun with 3 rounds, 1 round per shot and a 2.5 s reload.
 */
using Stubs;
using UnityEngine;
using Xunit;

public class WeaponTests : SceneTest
{
    readonly CountingGun gun;

    public WeaponTests()
    {
        gun = new GameObject("gun").AddComponent<CountingGun>();
        gun.maxAmmoCount = 3;
        gun.ammoPerShoot = 1;
        gun.reloadTime = 2.5f;
    }

    [Fact]
    public void ShotsTakeAmmoToTheLastRound()
    {
        gun.SetFullAmmo();
        gun.Shoot();
        Assert.Equal(2u, gun.GetCurrentAmmoCount());
        // The increase is capped at maxAmmoCount: 2 + 5 returns 3.
        Assert.Equal(3u, gun.IncreaceCurrentAmmoCount(5));
        gun.ammoPerShoot = 2;
        gun.Shoot();
        Assert.Equal(1u, gun.GetCurrentAmmoCount());
        Assert.False(gun.isOnReloading);
        // Firing the last round starts the reload; three shots were sent in all.
        gun.Shoot();
        Assert.Equal(0u, gun.GetCurrentAmmoCount());
        Assert.Equal(3, gun.shots);
        Assert.True(gun.isOnReloading);
    }

    [Fact]
    public void ReloadTakesWholeSecondsAndIgnoresShots()
    {
        // The gun is never filled here, and no shot is sent. The reload runs past 2.98 s and ends
        // by 3.0 s, when the ammo refills to 3.
        gun.Shoot();
        Host.Run(0.5f);
        gun.Shoot();
        Host.Run(2.48f);
        Assert.True(gun.isOnReloading);
        Assert.Equal(0u, gun.GetCurrentAmmoCount());
        Host.Run(0.02f);
        Assert.False(gun.isOnReloading);
        Assert.Equal(3u, gun.GetCurrentAmmoCount());
        Assert.Equal(0, gun.shots);
    }

    // The scene's gun, counting the shots that it sends to the server.
    class CountingGun : Gun
    {
        public int shots;

        public override void SendShootToServer()
        {
            shots++;
        }
    }
}
